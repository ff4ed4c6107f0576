using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// A line on which one of the words stands is not handed on: its flush is held back, and the
    /// next line number starts a fresh line.
    /// </summary>
    internal sealed class IgnoreSetFilter : ListenerDecorator
    {
        private readonly Set _words;

        private bool _ignoring;

        public IgnoreSetFilter(IValueWriter decorated, Set words) : base(decorated)
        {
            Assert.NotNull(words, "words");
            _words = words;
        }

        public override void StartLine(int lineNumber)
        {
            _ignoring = false;
            base.StartLine(lineNumber);
        }

        public override void EmitWord(string text, int kind)
        {
            if (_words.contains(text))
            {
                _ignoring = true;
            }
            base.EmitWord(text, kind);
        }

        public override void Flush()
        {
            if (!_ignoring)
            {
                base.Flush();
            }
        }
    }
}
