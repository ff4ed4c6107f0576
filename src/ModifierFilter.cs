/*
 * Sits in the word stream ahead of the decorated writer. Any word whose exact text is in the set
 * is dropped. Every other word goes on to the base EmitWord with its kind unchanged.
 */
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Drops every word in the set.
    /// </summary>
    internal sealed class ModifierFilter : ListenerDecorator
    {
        private readonly Set _words;

        public ModifierFilter(Set words, IValueWriter decorated) : base(decorated)
        {
            Assert.NotNull(words, "words");
            _words = words;
        }

        public override void EmitWord(string text, int kind)
        {
            if (!_words.contains(text))
            {
                base.EmitWord(text, kind);
            }
        }
    }
}
