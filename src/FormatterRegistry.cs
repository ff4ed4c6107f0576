using java.io;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// The report types that -formatter accepts: "plain" and "yaml".
    /// </summary>
    internal static class FormatterRegistry
    {
        private const string Plain = "plain";

        private const string Yaml = "yaml";

        public static bool IsValid(string type)
        {
            return Plain == type || Yaml == type;
        }

        /// <summary>
        /// ownFile is true when the report goes to a file of its own, which then starts with the
        /// banner.
        /// </summary>
        public static AuditListener Create(string type, OutputStream stream, bool ownFile)
        {
            Assert.IsTrue(IsValid(type), "invalid formatter type");
            if (Plain == type)
            {
                return new PlainReport(stream, ownFile);
            }
            return new YamlReport(stream, ownFile);
        }
    }
}
