/*
 * Swaps words of the variable-name kind for an underscore character and forwards words of every
 * other kind unchanged, so code that differs only in variable names can match.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Only variable names become an underscore.
    /// </summary>
    internal sealed class IgnoreVariableNamesListener : ListenerDecorator
    {
        private const char Replacement = '_';

        public IgnoreVariableNamesListener(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitWord(string text, int kind)
        {
            if (kind == IValueWriter.VariableName)
            {
                EmitCharacter(Replacement);
            }
            else
            {
                base.EmitWord(text, kind);
            }
        }
    }
}
