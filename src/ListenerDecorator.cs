using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Forwards every call unchanged to the wrapped writer, so subclasses override only the calls
    /// they alter.
    /// </summary>
    internal class ListenerDecorator : Object, IValueWriter
    {
        private readonly IValueWriter _decorated;

        public ListenerDecorator(IValueWriter decorated)
        {
            Assert.NotNull((object)decorated, "decorated");
            _decorated = decorated;
        }

        public virtual void EmitInteger(int value)
        {
            _decorated.EmitInteger(value);
        }

        public virtual void EmitDecimal(double value)
        {
            _decorated.EmitDecimal(value);
        }

        public virtual void EmitWord(string text, int kind)
        {
            _decorated.EmitWord(text, kind);
        }

        public virtual void EmitLiteral(string text, char delimiter)
        {
            _decorated.EmitLiteral(text, delimiter);
        }

        public virtual void EmitText(string text)
        {
            _decorated.EmitText(text);
        }

        public virtual void EmitCharacter(char character)
        {
            _decorated.EmitCharacter(character);
        }

        public virtual void Flush()
        {
            _decorated.Flush();
        }
    }
}
