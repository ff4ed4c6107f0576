/*
 * Reads text from a Java reader, returning an int and possibly throwing IOException.
 */
namespace au.com.rendaro.simian
{
	using ThrowsAttribute = IKVM.Attributes.ThrowsAttribute;
	internal interface IStreamParser
	{
		[Throws(new string[]{ "java.io.IOException" })]
		int ParseReader(java.io.Reader reader);
	}
}
