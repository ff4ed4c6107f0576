using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Gives each word its kind before the filters see it: a keyword, a type name (a listed one,
    /// or any word that starts with an upper-case letter), or else a variable name. Keywords are
    /// checked first.
    /// </summary>
    internal sealed class KeywordClassifier : ListenerDecorator
    {
        private readonly Set _typeNames;

        private readonly Set _keywords;

        public KeywordClassifier(IValueWriter decorated, Set typeNames, Set keywords) : base(decorated)
        {
            Assert.NotNull(typeNames, "typeNames");
            Assert.NotNull(keywords, "keywords");
            _typeNames = typeNames;
            _keywords = keywords;
        }

        public override void EmitWord(string text, int kind)
        {
            Assert.NotNull(text, "name");
            if (_keywords.contains(text))
            {
                base.EmitWord(text, IValueWriter.Keyword);
            }
            else if (_typeNames.contains(text) || Character.isUpperCase(String.instancehelper_charAt(text, 0)))
            {
                base.EmitWord(text, IValueWriter.TypeName);
            }
            else
            {
                base.EmitWord(text, IValueWriter.VariableName);
            }
        }
    }
}
