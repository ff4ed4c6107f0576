using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// A path that may hold wildcards: '*' any characters within one path segment, '?' one
    /// character, and a "**" segment any number of directories.
    /// </summary>
    public sealed class FileSpec : Object
    {
        private readonly string _spec;

        private readonly string[] _segments;

        private readonly string _baseDirectory;

        public FileSpec(string spec)
        {
            Assert.NotNull(spec, "spec");
            _spec = spec;
            _segments = Split(spec);
            // The base directory is the longest leading part without a wildcard; for a spec
            // without wildcards, its parent directory.
            int count = 0;
            while (count < _segments.Length - 1 && !HasWildcard(_segments[count]))
            {
                count++;
            }
            _baseDirectory = spec.StartsWith("/", global::System.StringComparison.Ordinal) ? "/" + string.Join("/", _segments, 0, count) : string.Join("/", _segments, 0, count);
        }

        internal static string[] Split(string path)
        {
            return path.Split(new char[] {'/', global::System.IO.Path.DirectorySeparatorChar}, global::System.StringSplitOptions.RemoveEmptyEntries);
        }

        private static bool HasWildcard(string segment)
        {
            return segment.IndexOf('*') != -1 || segment.IndexOf('?') != -1;
        }

        internal string[] GetSegments()
        {
            return _segments;
        }

        public string getBaseDirectory()
        {
            return _baseDirectory;
        }

        public override string toString()
        {
            return _spec;
        }
    }
}
