/*
 * Replaces each double-quoted literal with a lone double-quote character, dropping its text so all
 * strings compare equal. Other literals are forwarded with their text.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreStringsListener : ListenerDecorator
    {
        private const char Quote = '"';

        public IgnoreStringsListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitLiteral(string text, char delimiter)
        {
            if (delimiter == Quote)
            {
                base.EmitCharacter(Quote);
            }
            else
            {
                base.EmitLiteral(text, delimiter);
            }
        }
    }
}
