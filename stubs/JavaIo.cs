// Stands in for the Java class library of the conversion runtime (IKVM), backed by .NET:
// the java.io files, readers and byte streams the converted code calls.
using System.Text;
using IO = System.IO;

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }

        // Builds the message Java gives when a file can't be opened: "PATH (reason)".
        internal static FileNotFoundException For(string path, global::System.Exception cause) =>
            new FileNotFoundException(path + " (" + (IO.Directory.Exists(path) ? "Is a directory"
                : cause is global::System.UnauthorizedAccessException ? "Permission denied" : "No such file or directory") + ")");

        internal static bool IsOpenFailure(global::System.Exception e) =>
            e is IO.IOException || e is global::System.UnauthorizedAccessException;
    }

    public interface FileFilter
    {
        bool accept(File file);
    }

    public class File : java.lang.Object
    {
        private readonly string path;

        public File(string path) { this.path = path; }

        public string getPath() => path;

        public string getAbsolutePath() => IO.Path.GetFullPath(path);

        public string getName() => IO.Path.GetFileName(path);

        public bool isDirectory() => IO.Directory.Exists(path);

        /// <summary>The entries in ordinal order of name, or null when this is not a readable directory.</summary>
        public File[] listFiles(FileFilter filter)
        {
            if (!IO.Directory.Exists(path)) return null;
            string[] names;
            try
            {
                names = IO.Directory.GetFileSystemEntries(path);
            }
            catch (global::System.Exception e) when (FileNotFoundException.IsOpenFailure(e))
            {
                return null;
            }
            for (int i = 0; i < names.Length; i++) names[i] = IO.Path.GetFileName(names[i]);
            // Java's listFiles promises no order. This stub sorts names ordinally, so entries
            // always come in a fixed, case-sensitive order.
            global::System.Array.Sort(names, string.CompareOrdinal);
            global::System.Collections.Generic.List<File> files = new global::System.Collections.Generic.List<File>();
            foreach (string name in names)
            {
                File file = new File(IO.Path.Combine(path, name));
                if (filter == null || filter.accept(file)) files.Add(file);
            }
            return files.ToArray();
        }
    }

    public abstract class Reader : java.lang.Object
    {
        public abstract int read();

        public abstract void close();
    }

    public class FileReader : Reader
    {
        private readonly IO.StreamReader reader;

        public FileReader(string fileName)
        {
            try
            {
                // No byte order mark handling: like Java, a BOM is read as U+FEFF.
                reader = new IO.StreamReader(IO.File.OpenRead(fileName), new UTF8Encoding(false), false);
            }
            catch (global::System.Exception e) when (FileNotFoundException.IsOpenFailure(e))
            {
                throw FileNotFoundException.For(fileName, e);
            }
        }

        public FileReader(File file) : this(file.getPath()) { }

        public override int read() => reader.Read();

        public override void close() => reader.Dispose();
    }

    /// <summary>
    /// Unlike Java's BufferedReader, this stub keeps no buffer of its own and reads the wrapped
    /// reader one char per call.
    /// </summary>
    public class BufferedReader : Reader
    {
        private readonly Reader input;
        private int pending = -2; // a char read ahead after '\r', or -2 for none

        public BufferedReader(Reader input) { this.input = input; }

        public override int read()
        {
            if (pending == -2) return input.read();
            int c = pending;
            pending = -2;
            return c;
        }

        /// <summary>The next line without its terminator ("\n", "\r\n" or "\r"), or null at the end.</summary>
        public string readLine()
        {
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = read()) != -1)
            {
                if (c == '\n') return line.ToString();
                if (c == '\r')
                {
                    int next = read();
                    if (next != '\n') pending = next;
                    return line.ToString();
                }
                line.Append((char)c);
            }
            return line.Length > 0 ? line.ToString() : null;
        }

        public override void close() => input.close();
    }

    public abstract class OutputStream : java.lang.Object
    {
        public abstract void write(int b);

        public virtual void write(byte[] b, int off, int len)
        {
            for (int i = 0; i < len; i++) write(b[off + i]);
        }

        public virtual void flush() { }

        public virtual void close() { }
    }

    public class FileOutputStream : OutputStream
    {
        private readonly IO.Stream stream;

        public FileOutputStream(string name)
        {
            try
            {
                stream = new IO.FileStream(name, IO.FileMode.Create, IO.FileAccess.Write);
            }
            catch (global::System.Exception e) when (FileNotFoundException.IsOpenFailure(e))
            {
                throw FileNotFoundException.For(name, e);
            }
        }

        // Over an already open stream, such as the process's standard output.
        internal FileOutputStream(IO.Stream stream) { this.stream = stream; }

        public override void write(int b) => stream.WriteByte((byte)b);

        public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);

        public override void flush() => stream.Flush();

        public override void close() => stream.Dispose();
    }

    public class FilterOutputStream : OutputStream
    {
        private readonly OutputStream target;

        public FilterOutputStream(OutputStream target) { this.target = target; }

        public override void write(int b) => target.write(b);

        /// <summary>
        /// Java's FilterOutputStream writes an array one byte at a time through write(int). This
        /// stub hands the whole range to the target at once.
        /// </summary>
        public override void write(byte[] b, int off, int len) => target.write(b, off, len);

        public override void flush() => target.flush();

        public override void close()
        {
            flush();
            target.close();
        }
    }

    public class BufferedOutputStream : FilterOutputStream
    {
        private readonly IO.MemoryStream buffer = new IO.MemoryStream();

        public BufferedOutputStream(OutputStream target) : base(target) { }

        public override void write(int b)
        {
            buffer.WriteByte((byte)b);
            if (buffer.Length >= 8192) FlushBuffer();
        }

        public override void write(byte[] b, int off, int len)
        {
            buffer.Write(b, off, len);
            if (buffer.Length >= 8192) FlushBuffer();
        }

        public override void flush()
        {
            FlushBuffer();
            base.flush();
        }

        private void FlushBuffer()
        {
            if (buffer.Length == 0) return;
            base.write(buffer.GetBuffer(), 0, (int)buffer.Length);
            buffer.SetLength(0);
        }
    }

    /// <summary>Writes text as UTF-8 straight to the wrapped stream; closing closes the wrapped stream.</summary>
    public class PrintStream : FilterOutputStream
    {
        public PrintStream(OutputStream target) : base(target) { }

        public void print(string s) => Emit(s ?? "null");

        /// <summary>
        /// Java's println ends the line with the platform line separator, while this stub always
        /// writes "\n". Write errors also propagate here, whereas Java's PrintStream catches them
        /// and sets an error flag.
        /// </summary>
        public void println(string s) => Emit((s ?? "null") + "\n");

        private void Emit(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            write(bytes, 0, bytes.Length);
        }
    }
}
