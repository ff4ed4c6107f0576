/*
 * Turns a long value into an int hash.
 */
namespace au.com.rendaro.simian
{
	internal interface IHasher
	{
		int ComputeHash(long value);
	}
}
