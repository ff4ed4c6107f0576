/*
 * Forwards every writer call unchanged to a wrapped writer. The filtering listeners derive from it
 * and override only the calls they alter, passing results on through base calls. This lets
 * decorators stack into a chain that ends at a final writer.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal class ListenerDecorator : Object, IValueWriter
    {
        /// <summary>
        /// Next writer in the chain, checked non-null in the constructor.
        /// </summary>
        private readonly IValueWriter _decorated;

        public ListenerDecorator(IValueWriter decorated)
        {
            Assert.NotNull(decorated, "decorated");
            _decorated = decorated;
        }

        public virtual void StartLine(int lineNumber)
        {
            _decorated.StartLine(lineNumber);
        }

        public virtual void EmitNumber(double value)
        {
            _decorated.EmitNumber(value);
        }

        public virtual void EmitWord(string text, int kind)
        {
            _decorated.EmitWord(text, kind);
        }

        public virtual void EmitLiteral(string text, char delimiter)
        {
            _decorated.EmitLiteral(text, delimiter);
        }

        public virtual void EmitComment(string text)
        {
            _decorated.EmitComment(text);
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
