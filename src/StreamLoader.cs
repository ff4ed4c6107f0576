using java.io;
using java.lang;
using java.util;
using System.Collections.Generic;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Parses one file in its language and hands its significant lines to the checker.
    /// </summary>
    public sealed class StreamLoader : Object
    {
        private readonly Checker _checker;

        public StreamLoader(Checker checker)
        {
            Assert.NotNull(checker, "checker");
            _checker = checker;
        }

        /// <summary>
        /// The language comes from the language option when one was given, else from the file's
        /// extension; a file whose extension no language claims is skipped.
        /// </summary>
        public void load(string fileName, Reader reader)
        {
            Assert.NotNull(fileName, "fileName");
            Assert.NotNull(reader, "reader");
            SourceFile sourceFile = new SourceFile(fileName);
            Options options = _checker.GetOptions();
            Language language;
            if (options.hasOption(Option.LANGUAGE))
            {
                language = (Language)options.getOption(Option.LANGUAGE);
            }
            else if (Language.isValidLanguage(sourceFile.getExtension()))
            {
                language = Language.valueOf(sourceFile.getExtension());
            }
            else
            {
                return;
            }
            LineCollector collector = new LineCollector();
            int rawLineCount = language.GetParserFactory().CreateParser(collector, options).ParseReader(reader);
            sourceFile.SetLineCounts(rawLineCount, collector.LineNumbers.Count);
            _checker.Add(sourceFile, collector.LineNumbers.ToArray(), collector.Lines.ToArray());
        }

        private sealed class LineCollector : Object, ILineHandler
        {
            internal readonly List<int> LineNumbers = new List<int>();

            internal readonly List<string> Lines = new List<string>();

            public void HandleLine(int lineNumber, LineBuffer line)
            {
                LineNumbers.Add(lineNumber);
                Lines.Add(line.toString());
            }
        }
    }
}
