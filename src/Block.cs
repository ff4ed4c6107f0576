/*
 * A line range within a source file, plus whether it is subsumed.
 */
namespace au.com.rendaro.simian
{
	public interface Block
	{
		SourceFile getSourceFile();
		int getStartLineNumber();
		int getEndLineNumber();
		bool isSubsumed();
	}
}
