/*
 * Closing this stream flushes the wrapped output stream but never closes it.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	internal sealed class FlushOnCloseStream : FilterOutputStream
	{
		public FlushOnCloseStream(OutputStream wrapped) : base(wrapped)
		{
		}

		public override void close()
		{
			base.flush();
		}
	}
}
