namespace au.com.rendaro.simian
{
	/// <summary>
	/// Receives check events in order: startCheck, fileProcessed, then for each set startSet, block
	/// and endSet, and finally endCheck.
	/// </summary>
	public interface AuditListener
	{
		void startCheck(Options o);
		void fileProcessed(SourceFile sf);
		void startSet(int i);
		void block(Block b);
		void endSet(string str);
		void endCheck(CheckSummary cs);
	}
}
