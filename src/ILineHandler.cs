/*
 * Receives each numbered line as a parser produces it.
 */
namespace au.com.rendaro.simian
{
	internal interface ILineHandler
	{
		void HandleLine(int lineNumber, LineBuffer line);
	}
}
