/*
 * Holds the version string and the banner text used in reports; the private constructor fails an
 * assertion if it is ever called.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	public sealed class Version : global::java.lang.Object
	{
		public const string VERSION = "2.2.24";

		public const string BANNER = "Similarity Analyser 2.2.24 - http://www.vendor.example/products/simian/index.html\nCopyright (c) 2003-08 Bluegate Software.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.";

		private Version()
		{
			Assert.Fail("Constructor should not be called");
		}
	}
}
