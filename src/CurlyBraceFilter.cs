/*
 * Removes the characters '{' and '}' from what the decorated writer receives; only EmitCharacter
 * is overridden, so no other event is filtered here.
 */
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Drops the characters '{' and '}'.
    /// </summary>
    internal sealed class CurlyBraceFilter : ListenerDecorator
    {
        public CurlyBraceFilter(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitCharacter(char character)
        {
            if (character != '{' && character != '}')
            {
                base.EmitCharacter(character);
            }
        }
    }
}
