/*
 * Lower-cases every word before forwarding it, whatever its kind, keywords included, so words that
 * differ only in letter case match.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreIdentifierCaseListener : ListenerDecorator
    {
        public IgnoreIdentifierCaseListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitWord(string text, int kind)
        {
            Assert.NotNull(text, "name");
            base.EmitWord(String.instancehelper_toLowerCase(text), kind);
        }
    }
}
