/*
 * Writes check results as a YAML document to an output stream. The constructor emits the document
 * start and header. Each check then prints its options; each set prints its line count and blocks;
 * endSet adds optional text; endCheck prints the summary counts and then defers to the base class.
 * The calls must come in this order, because indentation alone nests the output.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	internal sealed class YamlReport : PrintingAuditListener
	{
		public YamlReport(OutputStream outputstream, bool ownFile) : base(outputstream)
		{
			this.PrintLine("---");
			// Only a standalone report gets the banner. It is turned into YAML comment lines by
			// putting a hash before the first line and after every newline.
			if (ownFile)
			{
				this.Print("# ");
				this.PrintLine(String.instancehelper_replaceAll(Version.BANNER, "\\n", "\n# "));
			}
			this.PrintLine("simian:");
			// The version is quoted so that YAML reads it as a string rather than as a number.
			this.PrintLine(new StringBuffer().append("  version: \"").append(Version.VERSION).append("\"").toString());
			this.PrintLine("  checks:");
		}

		public override void startCheck(Options options)
		{
			Assert.NotNull(options, "options");
			// The first option gets the list dash and later options get two spaces, so all options
			// form one mapping inside a single check item. For example, a key k with value 6
			// prints as "    - k: 6". With no options, no list item is opened before sets.
			string text = "- ";
			Iterator iterator = options.getOptions().entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				this.PrintLine(new StringBuffer().append("    ").append(text).append(entry.getKey()).append(": ").append(entry.getValue()).toString());
				text = "  ";
			}
			this.PrintLine("      sets:");
		}

		public override void fileProcessed(SourceFile sourcefile)
		{
		}

		public override void startSet(int lineCount)
		{
			this.PrintLine(new StringBuffer().append("        - lineCount: ").append(lineCount).toString());
			this.PrintLine("          blocks:");
		}

		public override void block(Block block)
		{
			Assert.NotNull(block, "block");
			// File names are quoted and escaped, while line numbers are printed bare as YAML
			// integers.
			this.PrintLine(new StringBuffer().append("            - sourceFile: \"").append(Escape(block.getSourceFile().getFilename())).append("\"").toString());
			this.PrintLine(new StringBuffer().append("              startLineNumber: ").append(block.getStartLineNumber()).toString());
			this.PrintLine(new StringBuffer().append("              endLineNumber: ").append(block.getEndLineNumber()).toString());
		}

		public override void endSet(string text)
		{
			// A null text adds nothing, so the set keeps only its line count and its blocks.
			if (text != null)
			{
				this.Print("          text: \"");
				// After Escape, newlines become a literal backslash-n, so the text fits on one
				// quoted line. For example, a"b\c followed by a line break and d prints as
				// a\"b\\c\nd.
				this.Print(String.instancehelper_replaceAll(Escape(text), "\n", "\\\\n"));
				this.PrintLine("\"");
			}
		}

		/// <summary>
		/// Backslashes are doubled first, then quotes are escaped, so the value reads back as
		/// written inside double quotes.
		/// </summary>
		private static string Escape(string value)
		{
			return String.instancehelper_replaceAll(String.instancehelper_replaceAll(value, "\\\\", "\\\\\\\\"), "\"", "\\\\\"");
		}

		public override void endCheck(CheckSummary checksummary)
		{
			// The summary sits at the same indentation as sets, inside the current check item.
			this.PrintLine("      summary:");
			this.PrintLine(new StringBuffer().append("        duplicateFileCount: ").append(checksummary.getDuplicateFileCount()).toString());
			this.PrintLine(new StringBuffer().append("        duplicateLineCount: ").append(checksummary.getDuplicateLineCount()).toString());
			this.PrintLine(new StringBuffer().append("        duplicateBlockCount: ").append(checksummary.getDuplicateBlockCount()).toString());
			this.PrintLine(new StringBuffer().append("        totalFileCount: ").append(checksummary.getTotalFileCount()).toString());
			this.PrintLine(new StringBuffer().append("        totalRawLineCount: ").append(checksummary.getTotalRawLineCount()).toString());
			this.PrintLine(new StringBuffer().append("        totalSignificantLineCount: ").append(checksummary.getTotalSignificantLineCount()).toString());
			this.PrintLine(new StringBuffer().append("        processingTime: ").append(checksummary.getProcessingTime()).toString());
			base.endCheck(checksummary);
		}
	}
}
