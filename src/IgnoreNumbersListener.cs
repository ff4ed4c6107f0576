/*
 * Turns each number into one '#' sent as a plain character, so lines that differ only in numeric
 * values look the same.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreNumbersListener : ListenerDecorator
    {
        private const char Replacement = '#';

        public IgnoreNumbersListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitNumber(double value)
        {
            base.EmitCharacter(Replacement);
        }
    }
}
