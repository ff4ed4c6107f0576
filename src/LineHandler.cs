using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Line filter: hands each line to FilterLine, which passes it on to the wrapped handler.
    /// </summary>
    internal class LineHandler : Object, ILineHandler
    {
        private readonly ILineHandler _handler;

        public LineHandler(ILineHandler handler)
        {
            Assert.NotNull(handler, "handler");
            _handler = handler;
        }

        public void HandleLine(int lineNumber, LineBuffer line)
        {
            FilterLine(lineNumber, line);
        }

        public virtual void FilterLine(int lineNumber, LineBuffer line)
        {
            _handler.HandleLine(lineNumber, line);
        }
    }
}
