/*
 * Sends one file at a time through TestFiles.Parse and compares the normalised "number:text" lines
 * the language's parser passes on. Each option row first shows that two texts differ without the
 * option, then that they match with it set. Each comment row shows that comments and lines such as
 * imports, includes and usings vanish. Texts strips the line numbers before comparing, because the
 * variants in a pair have different line counts.
 */
using System.Collections.Generic;
using au.com.rendaro.simian;
using Xunit;
using Assert = Xunit.Assert;

namespace SimilarityAnalyser.Tests
{
    /// <summary>
    /// The lexer and each language's chain of filters, through the parser factories.
    /// </summary>
    public class PipelineTests
    {
        [Fact]
        public void ProcessTokensGivesNormalisedLinesWithTheirNumbers()
        {
            List<string> lines = TestFiles.Parse("sql", "select a.b, 'x''y', 2.50 from t; -- x\n\n/* a\n b */ where c = -1\n");
            Assert.Equal(new[] { "1:select a.b,'x''y',2.50from t--x", "3:where c=-1" }, lines);
            // The trailing comment and the semicolon go, spaces around "=" go, and the escaped
            // quote inside the string is kept as written.
            Assert.Equal(new[] { "1:int x=10", "2:y(\"a\"b\",'c')" }, TestFiles.Parse("java", "int x = 10; // note\ny(\"a\\\"b\", 'c');"));
        }

        [Theory]
        [InlineData("java", "ignoreCurlyBraces", null, "if (a) {\nb();\n}\n", "if (a)\n{\nb();\n}\n")]
        [InlineData("java", "ignoreModifiers", null, "public static int f() {\n", "int f() {\n")]
        [InlineData("java", "ignoreIdentifiers", null, "int count = total + 1;\n", "long sum = other + 1;\n")]
        [InlineData("java", "ignoreVariableNames", null, "int count = total + 1;\n", "int sum = other + 1;\n")]
        [InlineData("java", "ignoreSubtypeNames", null, "FileInputStream in = open();\n", "BufferedInputStream in = open();\n")]
        [InlineData("java", "balanceSquareBrackets", null, "x = a[i];\n", "x = a[\ni];\n")]
        [InlineData("java", "balanceParentheses", null, "x = f(a, b);\n", "x = f(a,\nb);\n")]
        [InlineData("java", "ignoreLiterals", null, "x = f(\"a\", 'b', 1);\n", "x = f(\"c\", 'd', 2);\n")]
        [InlineData("java", "ignoreNumbers", null, "x = 1;\n", "x = 2;\n")]
        [InlineData("java", "ignoreStringCase", null, "x = \"Abc\";\n", "x = \"aBC\";\n")]
        [InlineData("java", "ignoreIdentifierCase", null, "Count = 1;\n", "count = 1;\n")]
        [InlineData("cs", "ignoreRegions", null, "a();\nb();\n", "a();\n#region Extra\nint y = 2;\n#endregion\nb();\n")]
        [InlineData("vb", "ignoreRegions", null, "a()\nb()\n", "a()\n#Region \"Extra\"\nDim y = 2\n#End Region\nb()\n")]
        [InlineData("java", "ignoreBlocks", "START:END", "a();\nb();\n", "a();\n// START\nc();\n// END\nb();\n")]
        [InlineData("txt", "ignoreBlocks", "START:END", "some text\nmore\n", "some text\nSTART\nextra\nEND\nmore\n")]
        public void OptionsIgnoreWhatTheyName(string extension, string option, string value, string first, string second)
        {
            Options options = new Options();
            // A flag option is set to true, and ignoreBlocks gets markers parsed from "START:END".
            options.setOption(Option.valueOf(option), value == null ? (object)true : BlockMarkers.Parse(value));
            // Showing that the texts differ without the option proves that the equality below
            // comes from the option itself.
            Assert.NotEqual(Texts(TestFiles.Parse(extension, first)), Texts(TestFiles.Parse(extension, second)));
            Assert.Equal(Texts(TestFiles.Parse(extension, first, options)), Texts(TestFiles.Parse(extension, second, options)));
        }

        [Theory]
        [InlineData("java", "a();\nb();\n", "/* one\n two */\na(); // call\nb();\n")]
        [InlineData("cs", "a();\nb();\n", "using System;\nnamespace N;\na(); /* x */\nb();\n")]
        [InlineData("c", "a();\nb();\n", "#include <stdio.h>\na(); // x\nb();\n")]
        [InlineData("cpp", "a();\nb();\n", "#include <x>\nusing namespace std;\na();\nb(); // x\n")]
        [InlineData("js", "a();\nb();\n", "import x;\na(); /* x */\nb();\n")]
        [InlineData("vb", "a()\nIf b Then\nEnd If\n", "Imports System\na() ' call\nIf b Then\nEnd If\n")]
        [InlineData("sql", "select a\nfrom b\n", "select a /* x */\nfrom b\n")]
        [InlineData("rb", "a = 1\nb = 2\n", "require 'x'\na = 1 # one\n=begin\nc = 3\n=end\nb = 2\n")]
        [InlineData("cobol", "MOVE A TO B.\nADD 1 TO C.\n", "* comment\nMOVE A TO B.\n* more\nADD 1 TO C.\n")]
        [InlineData("xml", "<a x=\"1\">\n</a>\n", "<a x=\"1\">\n\n</a>\n")]
        public void LanguagesDropCommentsAndIgnoredLines(string extension, string plain, string commented)
        {
            Assert.Equal(Texts(TestFiles.Parse(extension, plain)), Texts(TestFiles.Parse(extension, commented)));
        }

        [Fact]
        public void ImportLinesAloneGiveNoLines()
        {
            // Package and import lines produce nothing at all, not even empty lines.
            Assert.Empty(TestFiles.Parse("java", "package a.b;\nimport java.util.List;\nimport java.io.File;\n"));
        }

        private static List<string> Texts(List<string> lines)
        {
            // IndexOf finds the first colon, which ends the number, so colons inside the text are
            // kept.
            return lines.ConvertAll(line => line.Substring(line.IndexOf(':') + 1));
        }
    }
}
