/*
 * Replaces every number, and every literal whatever its delimiter, with a single underscore
 * character, so values never affect matching. Words and other tokens pass through unchanged.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreLiteralsListener : ListenerDecorator
    {
        private const char Replacement = '_';

        public IgnoreLiteralsListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitNumber(double value)
        {
            base.EmitCharacter(Replacement);
        }

        public override void EmitLiteral(string text, char delimiter)
        {
            base.EmitCharacter(Replacement);
        }
    }
}
