/*
 * Builds a stream parser that passes lines to the given handler, configured by options.
 */
namespace au.com.rendaro.simian
{
	internal interface IParserFactory
	{
		IStreamParser CreateParser(ILineHandler handler, Options options);
	}
}
