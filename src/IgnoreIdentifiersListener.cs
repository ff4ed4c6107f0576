using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Words of kind 5 are kept; every other word becomes an underscore.
    /// </summary>
    internal sealed class IgnoreIdentifiersListener : ListenerDecorator
    {
        private const char Replacement = '_';

        public IgnoreIdentifiersListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitWord(string text, int kind)
        {
            if (kind == 5)
            {
                base.EmitWord(text, kind);
            }
            else
            {
                EmitCharacter('_');
            }
        }
    }
}
