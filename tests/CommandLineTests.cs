/*
 * Starts the built program as a separate dotnet process in a temporary directory through
 * TestFiles.Run, then asserts on its exit status and captured standard output. In these tests
 * status 255 goes with usage and argument errors, 1 with duplicates found while failing is on, and
 * 0 with a pass. File specs and config paths are relative to the temporary root, because that is
 * the process's working directory. The tests cover usage, bad arguments, the fail flag, the
 * threshold, config files, include and exclude patterns, the language override and where
 * formatters write.
 */
using System.IO;
using Xunit;

namespace SimilarityAnalyser.Tests
{
    /// <summary>
    /// The program as a user runs it: arguments, file specs, reports and exit status.
    /// </summary>
    public class CommandLineTests
    {
        [Fact]
        public void NoArgumentsPrintsBannerAndUsage()
        {
            using TestFiles files = new TestFiles();
            (int status, string output) = files.Run();
            // Running with no arguments prints the banner and usage and exits with 255, the same
            // status as a bad argument.
            Assert.Equal(255, status);
            Assert.StartsWith("Similarity Analyser", output);
            Assert.Contains("Usage: [options] [files]", output);
            Assert.Contains("    -threshold=N", output);
            Assert.Contains("    -reportDuplicateText[+|-]", output);
        }

        [Theory]
        [InlineData("-threshold=1", "Error: Threshold can't be less that 2")]
        [InlineData("-threshold=x", "Error: Missing/invalid threshold")]
        [InlineData("-language=zz", "Error: Invalid language : 'zz'")]
        [InlineData("-formatter=nope", "Error: Missing/invalid formatter type")]
        [InlineData("-bogus", "Error: Invalid option : 'bogus'")]
        [InlineData("-ignoreBogus+", "Error: Invalid option : 'ignoreBogus'")]
        [InlineData("-ignoreBlocks=:x", "Error: invalid block markers")]
        [InlineData("-ignoreBlocks=nocolon", "Error: invalid block markers")]
        [InlineData("-config=missing.txt", "Error: ")]
        [InlineData("-formatter=yaml:/no/such/dir/x.yaml", "Error: ")]
        public void BadArgumentsAreErrorsWithStatus255(string arg, string message)
        {
            using TestFiles files = new TestFiles("a.java", TestFiles.Lines(10, "a"));
            (int status, string output) = files.Run(arg, "*.java");
            // Every bad argument is passed along with a valid file spec, so the 255 comes from the
            // argument alone. The missing config file and the unwritable formatter path are
            // checked only for the "Error: " prefix.
            Assert.Equal(255, status);
            Assert.Contains(message, output);
        }

        [Fact]
        public void DuplicatesFailTheRunUnlessFailOnDuplicationIsOff()
        {
            using TestFiles files = new TestFiles("a.java", TestFiles.Lines(10, "x"), "b.java", TestFiles.Lines(10, "x"));
            (int status, string output) = files.Run("-ignoreBlocks=begin:end", "*.java");
            Assert.Equal(1, status);
            Assert.Contains("Found 10 duplicate lines in:", output);
            // The report names b.java by its full path under the root, although the spec was the
            // relative "*.java".
            Assert.Contains("lines 1-10 of " + Path.Combine(files.Root, "b.java"), output);
            Assert.Contains("Duplicate blocks: 2 in 2 files", output);
            // The same files with failing switched off give status 0.
            Assert.Equal(0, files.Run("-failOnDuplication-", "*.java").Status);
        }

        [Fact]
        public void ThresholdDecidesWhatIsFound()
        {
            string shared = TestFiles.Lines(4, "x");
            using TestFiles files = new TestFiles("a.java", shared + TestFiles.Lines(3, "a"), "b.java", shared + TestFiles.Lines(3, "b"));
            // Four shared lines fall below the default threshold, which the YAML report below
            // shows as 6. Lowering the threshold to 3 finds the four lines and fails the run.
            Assert.Equal(0, files.Run("*.java").Status);
            (int status, string output) = files.Run("-threshold=3", "*.java");
            Assert.Equal(1, status);
            Assert.Contains("Found 4 duplicate lines in:", output);
        }

        [Fact]
        public void ConfigFileActsLikeItsArguments()
        {
            using TestFiles files = new TestFiles("a.java", TestFiles.Lines(10, "x"), "b.java", TestFiles.Lines(10, "x"));
            // The blank line and the spaces around "-formatter=yaml" are accepted: the run behaves
            // as if the file's lines were given as arguments.
            files.Write("run.cfg", "-failOnDuplication-\n\n  -formatter=yaml  \n*.java\n");
            (int status, string output) = files.Run("-config=run.cfg");
            Assert.Equal(0, status);
            Assert.Contains("    - failOnDuplication: false\n      threshold: 6\n      sets:\n        - lineCount: 10", output);
        }

        [Fact]
        public void FileSpecsChooseFilesByPattern()
        {
            string shared = TestFiles.Lines(10, "x");
            using TestFiles files = new TestFiles("top.java", shared, "src/a/deep.java", shared, "src/gen/made.java", shared, "src/other.cs", shared, "src/notes.zz", shared);
            Assert.Contains("in 2 files", files.Run("src/**/*.java").Output);
            Assert.Contains("in 1 files", files.Run("*.java").Output);
            Assert.Contains("in 1 files", files.Run("-includes=*.java").Output);
            Assert.Contains("in 1 files", files.Run("-excludes=**/gen/*.java", "src/**/*.java").Output);
            (int status, string output) = files.Run("*.java", "src/a/*.java");
            Assert.Equal(1, status);
            Assert.Contains("Total: 20 significant (20 raw) lines in 2 files", output);
            Assert.Contains("lines in 3 files", files.Run("src/**").Output);
        }

        [Fact]
        public void LanguageOptionOverridesTheExtension()
        {
            using TestFiles files = new TestFiles("a.txt", TestFiles.Lines(8, "x"), "b.txt", TestFiles.Lines(8, "x").Replace(";", "; // note"));
            Assert.Equal(0, files.Run("*.txt").Status);
            Assert.Equal(1, files.Run("-language=java", "*.txt").Status);
        }

        [Fact]
        public void ReportsGoToTheConsoleOrTheirOwnFiles()
        {
            using TestFiles files = new TestFiles("a.java", "s = \"\\n\";\n" + TestFiles.Lines(10, "x"), "b\\b.java", "s = \"\\n\";\n" + TestFiles.Lines(10, "x"));
            (int status, string output) = files.Run("-formatter=plain:out.txt", "-formatter=yaml", "-reportDuplicateText", "*.java");
            Assert.Equal(1, status);
            // The YAML report goes to the console, while the plain report goes only to out.txt.
            Assert.Contains("---\nsimian:\n  version: \"2.2.24\"\n  checks:\n", output);
            Assert.Contains("            - sourceFile: \"" + Path.Combine(files.Root, "a.java") + "\"\n              startLineNumber: 1\n              endLineNumber: 11\n", output);
            Assert.Contains("            - sourceFile: \"" + Path.Combine(files.Root, "b\\\\b.java") + "\"\n", output);
            // In the duplicate text, quotes and the backslash are escaped, and each line break is
            // written as \n.
            Assert.Contains(@"          text: ""s = \""\\n\"";\nint x1 = compute(1);\nint x2", output);
            Assert.Contains("        duplicateBlockCount: 2\n        totalFileCount: 2\n", output);
            string report = File.ReadAllText(Path.Combine(files.Root, "out.txt"));
            Assert.StartsWith("Similarity Analyser", report);
            Assert.Contains("Found 11 duplicate lines in:", report);
            // Eleven lines match: the quoted line plus the ten generated ones.
            Assert.DoesNotContain("Found 11", output);
        }
    }
}
