/*
 * Base for audit listeners that write a text report to an output stream. Subclasses supply the
 * check-event handlers and write through Print and PrintLine. endCheck closes the print stream,
 * and closing a PrintStream also closes the stream it wraps.
 */
using java.io;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal abstract class PrintingAuditListener : Object, AuditListener
    {
        private readonly PrintStream _out;

        public abstract void startCheck(Options options);

        public abstract void fileProcessed(SourceFile sourceFile);

        public abstract void startSet(int lineCount);

        public abstract void block(Block block);

        public abstract void endSet(string text);

        protected internal PrintingAuditListener(OutputStream output)
        {
            Assert.NotNull(output, "out");
            PrintStream stream;
            // An existing PrintStream is used as it is rather than wrapped again; any other stream
            // gets a new PrintStream around it.
            if (output is PrintStream)
            {
                stream = (PrintStream)output;
            }
            else
            {
                stream = new PrintStream(output);
            }
            _out = stream;
        }

        public virtual void endCheck(CheckSummary summary)
        {
            _out.close();
        }

        protected internal void PrintLine(string message)
        {
            Assert.NotNull(message, "message");
            _out.println(message);
        }

        protected internal void Print(string message)
        {
            Assert.NotNull(message, "message");
            _out.print(message);
        }
    }
}
