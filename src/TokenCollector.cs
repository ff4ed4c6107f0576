/*
 * Final writer in the chain. It builds one text line from the tokens of a source line and hands
 * it, with its line number, to the line handler on Flush if it is non-empty. A space is added only
 * before a word or number that follows a word. For example, words "int" and "x", then '=' and the
 * number 1, give "int x=1".
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class TokenCollector : Object, IValueWriter
    {
        private readonly ILineHandler _handler;

        private LineBuffer _buffer;

        private int _lineNumber;

        private bool _needsSpace;

        public TokenCollector(ILineHandler handler)
        {
            Assert.NotNull(handler, "listener");
            _handler = handler;
        }

        public void StartLine(int lineNumber)
        {
            // Each line gets a new buffer, and until the first StartLine the buffer is null, so
            // StartLine must come before any emit.
            _buffer = new LineBuffer();
            _lineNumber = lineNumber;
            _needsSpace = false;
        }

        public void EmitNumber(double value)
        {
            if (_needsSpace)
            {
                _buffer.Append(' ');
            }
            _buffer.AppendNumber(value);
            _needsSpace = false;
        }

        public void EmitWord(string text, int kind)
        {
            if (_needsSpace)
            {
                _buffer.Append(' ');
            }
            _buffer.Append(text);
            _needsSpace = true;
        }

        public void EmitLiteral(string text, char delimiter)
        {
            // Text abc with delimiter '"' gives "abc" wrapped in quotes. No space goes before it
            // even after a word, and none is needed after it.
            _buffer.Append(delimiter).Append(text).Append(delimiter);
            _needsSpace = false;
        }

        /// <summary>
        /// Comment text is deliberately not added to the line.
        /// </summary>
        public void EmitComment(string text)
        {
        }

        public void EmitCharacter(char character)
        {
            _buffer.Append(character);
            _needsSpace = false;
        }

        public void Flush()
        {
            // A line left empty, for example one holding only comments, is not passed to the
            // handler.
            if (!_buffer.IsEmpty())
            {
                _handler.HandleLine(_lineNumber, _buffer);
            }
        }
    }
}
