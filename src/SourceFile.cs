/*
 * Records a source file's name together with its raw and significant line counts and a processed
 * flag. SetLineCounts and MarkProcessed set these after construction, and until then the counts
 * read zero and the flag reads false. getExtension derives the lower-cased text after the last dot
 * in the name.
 */
using java.lang;

namespace au.com.rendaro.simian
{
    public sealed class SourceFile : Object
    {
        private readonly string _filename;
        private int _rawLineCount;
        private int _significantLineCount;
        private bool _processed;

        internal SourceFile(string filename)
        {
            Assert.NotNull(filename, "filename");
            _filename = filename;
        }

        internal SourceFile(string filename, string language)
        {
            Assert.NotNull(filename, "filename");
            Assert.NotNull(language, "language");
            _filename = filename;
        }

        public int getRawLineCount()
        {
            return _rawLineCount;
        }

        public int getSignificantLineCount()
        {
            return _significantLineCount;
        }

        internal bool IsProcessed()
        {
            return _processed;
        }

        public string getFilename()
        {
            return _filename;
        }

        internal void SetLineCounts(int rawLineCount, int significantLineCount)
        {
            _rawLineCount = rawLineCount;
            _significantLineCount = significantLineCount;
        }

        public string getExtension()
        {
            // "src/Main.JAVA" gives "java", and "Makefile" has no dot and gives "". Only the last
            // dot is searched, so a dot in a directory, as in "a.b/c", gives "b/c".
            int dot = String.instancehelper_lastIndexOf(_filename, '.');
            return dot == -1 ? "" : String.instancehelper_toLowerCase(String.instancehelper_substring(_filename, dot + 1));
        }

        internal void MarkProcessed()
        {
            _processed = true;
        }
    }
}
