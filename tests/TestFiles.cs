/*
 * Creates a uniquely named temporary directory, writes the named files into it, and deletes it
 * with all its contents on Dispose, so tests hold it in a using. Run starts the built program
 * through dotnet with that directory as the working directory and captures its standard output.
 * Parse makes its own short-lived instance and runs one language's parser in-process on one file.
 * Lines builds numbered statement lines that tests repeat across files to make duplicates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using au.com.rendaro.simian;

namespace SimilarityAnalyser.Tests
{
    /// <summary>
    /// A temporary directory of source files, the analyser run on it as a process, and a parser
    /// run on one file in-process.
    /// </summary>
    internal sealed class TestFiles : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives 32 hex digits, so tests running side by side get separate
        /// directories.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "sa-" + Guid.NewGuid().ToString("N"));

        public TestFiles(params string[] namesAndTexts)
        {
            Directory.CreateDirectory(Root);
            for (int index = 0; index < namesAndTexts.Length; index += 2)
            {
                // Arguments come in name and text pairs, so an odd count throws here.
                Write(namesAndTexts[index], namesAndTexts[index + 1]);
            }
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Root, name);
            // Creates parent folders for nested names such as "src/a/deep.java".
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Runs the built program in the directory and returns its exit status and output.
        /// </summary>
        public (int Status, string Output) Run(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = Root, RedirectStandardOutput = true };
            // The analyser assembly's path is the first argument to dotnet, and the test's
            // arguments follow it.
            start.ArgumentList.Add(typeof(SimianMain).Assembly.Location);
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using Process process = Process.Start(start);
            // Output is read to the end before waiting, so the process cannot block on a full
            // output pipe. Standard error is not captured.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }

        /// <summary>
        /// Parses one file through its language's parser and returns "number:text" for each line.
        /// </summary>
        public static List<string> Parse(string extension, string text, Options options = null)
        {
            using TestFiles files = new TestFiles();
            string path = files.Write("file." + extension, text);
            LineRecorder recorder = new LineRecorder();
            java.io.Reader reader = new java.io.BufferedReader(new java.io.FileReader(path));
            Language.valueOf(extension).GetParserFactory().CreateParser(recorder, options ?? new Options()).ParseReader(reader);
            // The reader is closed before the using disposes files and deletes the directory that
            // holds the file.
            reader.close();
            return recorder.Lines;
        }

        public static string Lines(int count, string prefix)
        {
            string text = "";
            for (int index = 1; index <= count; index++)
            {
                // For example, Lines(2, "x") gives "int x1 = compute(1);\nint x2 = compute(2);\n",
                // so the same prefix and count always give the same text.
                text += "int " + prefix + index + " = compute(" + index + ");\n";
            }
            return text;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        private sealed class LineRecorder : ILineHandler
        {
            public readonly List<string> Lines = new List<string>();

            public void HandleLine(int lineNumber, LineBuffer line)
            {
                Lines.Add(lineNumber + ":" + line.toString());
            }
        }
    }
}
