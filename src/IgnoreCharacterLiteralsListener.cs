/*
 * Replaces each single-quoted literal with a bare quote character, so all character literals look
 * alike downstream. Literals with any other delimiter are forwarded with their text.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class IgnoreCharacterLiteralsListener : ListenerDecorator
    {
        private const char Quote = '\'';

        public IgnoreCharacterLiteralsListener(IValueWriter decorated) : base(decorated)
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
