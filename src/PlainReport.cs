/*
 * Writes the plain-text audit report through the printing base class. startSet prints the size of
 * a duplicate set, and block prints the line range and file of each block in it. endSet may then
 * print the duplicated text, and endCheck prints four summary lines before handing on to the base.
 * startCheck and fileProcessed are overridden to print nothing.
 */
using java.io;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Readable text report: each set with its blocks, then the summary's figures.
    /// </summary>
    internal sealed class PlainReport : PrintingAuditListener
    {
        public PlainReport(OutputStream outputstream, bool ownFile) : base(outputstream)
        {
            // A report in its own file starts with the banner the console already showed.
            if (ownFile)
            {
                this.PrintLine(Version.BANNER);
            }
        }

        public override void startCheck(Options options)
        {
        }

        public override void fileProcessed(SourceFile sourcefile)
        {
        }

        public override void startSet(int lineCount)
        {
            // For a set of 19 lines this prints "Found 19 duplicate lines in:", and the block
            // lines follow beneath it.
            this.PrintLine(new StringBuffer().append("Found ").append(lineCount).append(" duplicate lines in:").toString());
        }

        public override void block(Block block)
        {
            Assert.NotNull(block, "block");
            this.PrintLine(new StringBuffer().append("    lines ").append(block.getStartLineNumber()).append("-").append(block.getEndLineNumber()).append(" of ").append(block.getSourceFile().getFilename()).toString());
        }

        /// <summary>
        /// A null text prints nothing; otherwise the text follows the blocks, each line indented.
        /// </summary>
        public override void endSet(string text)
        {
            if (text != null)
            {
                // Replacing each newline with a newline plus eight spaces gives every line of the
                // text the same indent as the first. For example, "a\nb" prints as "        a" and
                // then "        b". Neither the newline pattern nor the spaces are special to
                // replaceAll.
                this.PrintLine(new StringBuffer().append("        ").append(String.instancehelper_replaceAll(text, "\n", "\n        ")).toString());
            }
        }

        public override void endCheck(CheckSummary checksummary)
        {
            this.PrintLine(new StringBuffer().append("Duplicate lines: ").append(checksummary.getDuplicateLineCount()).append(" (").append(checksummary.getDuplicateLinePercentage()).append("% of significant lines)").toString());
            this.PrintLine(new StringBuffer().append("Duplicate blocks: ").append(checksummary.getDuplicateBlockCount()).append(" in ").append(checksummary.getDuplicateFileCount()).append(" files").toString());
            this.PrintLine(new StringBuffer().append("Total: ").append(checksummary.getTotalSignificantLineCount()).append(" significant (").append(checksummary.getTotalRawLineCount()).append(" raw) lines in ").append(checksummary.getTotalFileCount()).append(" files").toString());
            this.PrintLine(new StringBuffer().append("Processing time: ").append(checksummary.getProcessingTime()).append(" ms").toString());
            // The base call comes after the four figure lines, so whatever the base does at the
            // end of a check follows them.
            base.endCheck(checksummary);
        }
    }
}
