/*
 * Collapses each non-keyword word to one placeholder character, so code that differs only in names
 * can match. Numbers, literals, comments and characters pass through untouched.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Keywords are kept; every other word becomes an underscore.
    /// </summary>
    internal sealed class IgnoreIdentifiersListener : ListenerDecorator
    {
        private const char Replacement = '_';

        public IgnoreIdentifiersListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitWord(string text, int kind)
        {
            if (kind == IValueWriter.Keyword)
            {
                base.EmitWord(text, kind);
            }
            else
            {
                // EmitCharacter is not overridden here, so this sends the underscore on as a plain
                // character.
                EmitCharacter(Replacement);
            }
        }
    }
}
