/*
 * Runs source files through the FileLoader, StreamLoader and Checker chain wired to a listener
 * that records events, then asserts on check's pass or fail result and on the ordered list of
 * events. Check writes the files into a temporary directory and loads each one in the order given.
 * It calls check only after every file is loaded. Recorder turns each listener callback into one
 * string, so a test can compare the whole event sequence. The tests cover a run shared by two
 * files, nested runs of different lengths, a repeat inside one file, input below the threshold,
 * and the duplicate-text and fail options.
 */
using System.Collections.Generic;
using System.IO;
using au.com.rendaro.simian;
using Xunit;
using Assert = Xunit.Assert;

namespace SimilarityAnalyser.Tests
{
    /// <summary>
    /// Finding and reporting duplicated runs, through the loaders and the checker as the program
    /// joins them.
    /// </summary>
    public class CheckerTests
    {
        [Fact]
        public void SharedRunIsOneSetWithItsLineRanges()
        {
            (bool passed, List<string> events) = Check(new Options(), "a.java", "int head;\n" + TestFiles.Lines(10, "x"), "b.java", TestFiles.Lines(10, "x") + "int tail;\n");
            Assert.False(passed);
            Assert.Equal(new[] { "start", "file a.java", "file b.java", "set 10", "block a.java 2-11", "block b.java 1-10", "end null",
                "summary files 2 lines 20 blocks 2 percent 90 total 2 raw 22 significant 22" }, events);
        }

        [Fact]
        public void LongestRunsAreReportedOnceWithEveryPlace()
        {
            string twelve = TestFiles.Lines(12, "x");
            string seven = TestFiles.Lines(7, "x");
            (_, List<string> events) = Check(new Options(), "a.java", twelve, "b.java", twelve, "c.java", "int c;\n" + seven + "int d;\n" + seven);
            Assert.Equal(new[] { "set 12", "block a.java 1-12", "block b.java 1-12", "end null",
                "set 7", "block a.java 1-7", "block b.java 1-7", "block c.java 2-8", "block c.java 10-16", "end null" }, events.FindAll(e => e.StartsWith("set") || e.StartsWith("block") || e.StartsWith("end")));
        }

        [Fact]
        public void RunRepeatedInsideOneFileIsFound()
        {
            string run = TestFiles.Lines(6, "x");
            (bool passed, List<string> events) = Check(new Options(), "a.java", run + "int gap;\n" + run);
            Assert.False(passed);
            Assert.Contains("block a.java 8-13", events);
        }

        [Fact]
        public void NoSharedRunOfThresholdLinesPasses()
        {
            (bool passed, List<string> events) = Check(new Options(), "a.java", TestFiles.Lines(5, "x") + "int a;\n", "b.java", TestFiles.Lines(5, "x") + "int b;\n");
            Assert.True(passed);
            Assert.DoesNotContain(events, e => e.StartsWith("set"));
        }

        [Fact]
        public void DuplicateTextAndFailOnDuplicationFollowTheOptions()
        {
            Options options = new Options();
            options.setOption(Option.REPORT_DUPLICATE_TEXT, true);
            options.setOption(Option.FAIL_ON_DUPLICATION, false);
            options.setThreshold(2);
            (bool passed, List<string> events) = Check(options, "a.java", "int a;\nf( 1 );\ng();\n", "b.java", "int b;\nf(1);\ng();\n");
            Assert.True(passed);
            Assert.Contains("end f( 1 );\ng();", events);
        }

        private static (bool, List<string>) Check(Options options, params string[] namesAndTexts)
        {
            using TestFiles files = new TestFiles(namesAndTexts);
            // An unset option is given true, so duplicates make check return false in the other
            // tests. A value the test has set, such as false, is left as it is.
            if (options.getOption(Option.FAIL_ON_DUPLICATION) == null)
            {
                options.setOption(Option.FAIL_ON_DUPLICATION, true);
            }
            Recorder recorder = new Recorder();
            Checker checker = new Checker(recorder, options);
            FileLoader loader = new FileLoader(new StreamLoader(checker));
            for (int index = 0; index < namesAndTexts.Length; index += 2)
            {
                // The loader gets full paths under the temporary root. Recorder keeps only the
                // file name, so the expected events do not depend on that root.
                loader.Load(Path.Combine(files.Root, namesAndTexts[index]));
            }
            return (checker.check(), recorder.Events);
        }

        private sealed class Recorder : AuditListener
        {
            public readonly List<string> Events = new List<string>();

            public void startCheck(Options options) => Events.Add("start");

            public void fileProcessed(SourceFile file) => Events.Add("file " + Path.GetFileName(file.getFilename()));

            public void startSet(int lineCount) => Events.Add("set " + lineCount);

            public void block(Block block) => Events.Add("block " + Path.GetFileName(block.getSourceFile().getFilename()) + " " + block.getStartLineNumber() + "-" + block.getEndLineNumber());

            /// <summary>
            /// Without REPORT_DUPLICATE_TEXT the text is null and is recorded as "end null".
            /// </summary>
            public void endSet(string text) => Events.Add("end " + (text ?? "null"));

            public void endCheck(CheckSummary s) => Events.Add("summary files " + s.getDuplicateFileCount() + " lines " + s.getDuplicateLineCount() + " blocks " + s.getDuplicateBlockCount()
                + " percent " + s.getDuplicateLinePercentage() + " total " + s.getTotalFileCount() + " raw " + s.getTotalRawLineCount() + " significant " + s.getTotalSignificantLineCount());
        }
    }
}
