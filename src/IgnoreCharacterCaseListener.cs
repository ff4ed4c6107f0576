/*
 * Lower-cases the text of single-quoted literals before passing them on, so character literals
 * that differ only in case compare equal. Other literals and all other tokens pass through
 * unchanged.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreCharacterCaseListener : ListenerDecorator
    {
        public IgnoreCharacterCaseListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitLiteral(string text, char delimiter)
        {
            Assert.NotNull(text, "text");
            if (delimiter == '\'')
            {
                base.EmitLiteral(String.instancehelper_toLowerCase(text), delimiter);
            }
            else
            {
                base.EmitLiteral(text, delimiter);
            }
        }
    }
}
