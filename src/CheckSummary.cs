/*
 * Totals reported after a check: duplicate and overall file and line counts, duplicate blocks,
 * percentage, and processing time.
 */
namespace au.com.rendaro.simian
{
	public interface CheckSummary
	{
		int getDuplicateFileCount();
		int getDuplicateLineCount();
		int getDuplicateBlockCount();
		int getDuplicateLinePercentage();
		int getTotalFileCount();
		int getTotalRawLineCount();
		int getTotalSignificantLineCount();
		long getProcessingTime();
	}
}
