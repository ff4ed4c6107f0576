/*
 * Holds back line starts and flushes while an open delimiter is still unclosed, so a bracketed
 * construct spread over several source lines reaches the next writer as one line. EmitCharacter
 * forwards every character and only tracks the nesting depth, which StartLine and Flush then
 * check.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal class BalancedDelimiterListener : ListenerDecorator
    {
        private readonly char _open;

        private readonly char _close;

        /// <summary>
        /// Count of opens minus closes, clamped at zero. For ")(" an unclamped count would end back
        /// at 0 and the open would be missed; clamping leaves it at 1.
        /// </summary>
        private int _depth;

        public BalancedDelimiterListener(char open, char close, IValueWriter decorated) : base(decorated)
        {
            _open = open;
            _close = close;
        }

        private bool IsNested()
        {
            return _depth > 0;
        }

        public override void StartLine(int lineNumber)
        {
            if (!IsNested())
            {
                base.StartLine(lineNumber);
            }
        }

        public override void EmitCharacter(char character)
        {
            if (character == _open)
            {
                _depth++;
            }
            else if (character == _close)
            {
                _depth--;
                if (_depth < 0)
                {
                    _depth = 0;
                }
            }
            base.EmitCharacter(character);
        }

        public override void Flush()
        {
            if (!IsNested())
            {
                base.Flush();
            }
        }
    }
}
