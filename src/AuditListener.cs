/*
 * Receives check events: start and end, each processed file, and each duplicate set with its
 * blocks.
 */
namespace au.com.rendaro.simian
{
	public interface AuditListener
	{
		void startCheck(Options options);
		void fileProcessed(SourceFile sourceFile);
		void startSet(int lineCount);
		void block(Block block);
		void endSet(string text);
		void endCheck(CheckSummary summary);
	}
}
