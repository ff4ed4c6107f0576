using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreSubtypeNamesListener : ListenerDecorator
    {
        public IgnoreSubtypeNamesListener(IValueWriter decorated) : base(decorated)
        {
        }

        /// <summary>
        /// For a type name only the part from the last upper-case letter on is kept; "FileInputStream"
        /// gives "Stream". With no such letter after the first, the whole word is kept.
        /// </summary>
        public override void EmitWord(string text, int kind)
        {
            Assert.NotNull(text, "name");
            if (kind != IValueWriter.TypeName)
            {
                base.EmitWord(text, kind);
                return;
            }
            int index = String.instancehelper_length(text);
            do
            {
                index--;
            }
            while (index > 0 && !Character.isUpperCase(String.instancehelper_charAt(text, index)));
            base.EmitWord(String.instancehelper_substring(text, index), kind);
        }
    }
}
