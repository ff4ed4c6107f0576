/*
 * Command-line entry point that turns arguments into an Options object, include and exclude file
 * filters and report listeners, then scans every included tree into one Checker and exits with its
 * verdict. Arguments starting with '-' are options matched by name prefix, anything else is a path
 * to include, and a config file sends each of its lines through the same handling. Error paths
 * never return: usage errors print the message and the option table, other errors print only the
 * message, and both end the process with status -1. A completed check exits with 0 when the
 * checker reports success and 1 otherwise.
 */
using System;
namespace au.com.rendaro.simian
{
	using ModifiersAttribute = IKVM.Attributes.ModifiersAttribute;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;
	using ThrowsAttribute = IKVM.Attributes.ThrowsAttribute;
	public sealed class SimianMain : java.lang.Object
	{
		/// <summary>
		/// Settings shared by every option handler and handed to the Checker once all arguments are
		/// read.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private Options options;
		/// <summary>
		/// Holds only FileSpecFilter objects, added by AddFile and AddIncludes; Run casts each
		/// element back to that type.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private java.util.List includes;
		/// <summary>
		/// PatternFileFilter objects that Run combines into one filter applied to every include
		/// scan.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private java.util.List excludes;
		/// <summary>
		/// Report listeners built by AddFormatter; Run falls back to a plain formatter when this
		/// stays empty.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private java.util.List listeners;
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private string[] args;
		/// <summary>
		/// Shared console stream for banners, errors and usage, and the default formatter target;
		/// AddFormatter compares against this exact instance to tell whether a file was opened.
		/// </summary>
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static java.io.PrintStream output;
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Option includesOption;
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Option excludesOption;
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Option formatterOption;
		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Option configOption;
		/// <summary>
		/// Builds the locally handled options and the console stream before any instance exists.
		/// </summary>
		static SimianMain()
		{
			formatterOption = new Option("formatter", "=TYPE[:FNAME]", "Uses the specified output format when reporting");
			includesOption = new Option("includes", "=SPEC", "Including files matching the specified pattern");
			excludesOption = new Option("excludes", "=SPEC", "Exlcudes files matching the specified pattern");
			configOption = new Option("config", "=FNAME", "Reads the configuration from the specified file");
			output = new java.io.PrintStream(new FlushOnCloseStream(java.lang.System.@out));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private SimianMain(string[] arguments)
		{
			this.options = new Options();
			this.includes = new java.util.LinkedList();
			this.excludes = new java.util.LinkedList();
			this.listeners = new java.util.LinkedList();
			Assert.NotNull(arguments, "args");
			this.args = arguments;
			// Failing on duplication is on by default and set before any argument is read, so a
			// later boolean argument can turn it off.
			this.options.setOption(Option.FAIL_ON_DUPLICATION, true);
		}
		
		/// <summary>
		/// Reads every argument first, then builds the listener and checker, scans each include,
		/// and finally runs the check and exits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Run()
		{
			output.println("Similarity Analyser 2.2.24 - http://www.example-tools.example/products/simian/index.html\nCopyright (c) 2003-08 Example Tools Pty. Ltd.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.");
			int index = 0;
			while (index < this.args.Length)
			{
				this.ProcessArgument(this.args[index]);
				index++;
			}
			// Without at least one include there is nothing to scan, so the usage text is printed
			// and the process ends here.
			if (this.includes.isEmpty())
			{
				this.PrintUsage();
			}
			if (this.listeners.isEmpty())
			{
				this.AddFormatter("=plain");
			}
			// A single listener is used directly; two or more are wrapped so each receives every
			// event.
			AuditListener listener = (this.listeners.size() != 1) ? new CompositeAuditListener(this.listeners) : (AuditListener) this.listeners.@get(0);
			Checker checker = new Checker(listener, this.options);
			CompositeFileFilter excludeFilter = new CompositeFileFilter(this.excludes);
			// Each include gets its own loader chain and scanner, but all feed the same Checker,
			// so duplicates are found across includes as well as within them.
			java.util.Iterator iterator = this.includes.iterator();
			while (iterator.hasNext())
			{
				FileSpecFilter filter = (FileSpecFilter) iterator.next();
				StreamLoader streamLoader = new StreamLoader(checker);
				FileLoader fileLoader = new FileLoader(streamLoader);
				DirectoryScanner scanner = new DirectoryScanner(filter.GetBaseDirectory(), new FilteredFileSink(filter, excludeFilter), fileLoader);
				try
				{
					scanner.Traverse();
				}
				catch (java.io.IOException x)
				{
					// ReportError exits, so one failed traversal stops the run before later
					// includes are scanned and before any check runs.
					this.ReportError(x.getMessage());
				}
			}
			
			// Only reached after every include has been traversed; the checker's boolean becomes
			// exit status 0 or 1.
			this.Exit(checker.check());
		}
		
		/// <summary>
		/// A leading '-' is stripped and the rest treated as an option, so "-threshold=6" reaches
		/// ProcessOption as "threshold=6"; any other argument is an include path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessArgument(string arg)
		{
			Assert.NotNull(arg, "arg");
			if (arg.StartsWith("-", StringComparison.Ordinal))
			{
				this.ProcessOption(arg.Substring(1));
			}
			else
			{
				this.AddFile(arg);
			}
		}
		
		/// <summary>
		/// Lists every valid option with its parameters and description, then exits with status -1,
		/// so callers never continue after this.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void PrintUsage()
		{
			java.lang.StringBuffer usage = new java.lang.StringBuffer();
			usage.append("Usage: [options] [files]\n");
			java.util.Iterator iterator = Option.getValidOptions().iterator();
			while (iterator.hasNext())
			{
				Option option = (Option) iterator.next();
				string name = option.getName();
				string parameters = option.getParameters();
				usage.append("    -").append(name).append(parameters);
				// Pads the name and parameters to a 28-character column: "includes" (8) plus
				// "=SPEC" (5) leaves 15 spaces; when they reach 28 or more, no padding is added
				// and the description follows directly.
				int pad = 28 - (name.Length + parameters.Length);
				while (0 < pad)
				{
					usage.append(' ');
					pad += -1;
				}
				
				usage.append(option.getDescription()).append('\n');
			}
			
			this.ExitWithMessage(usage.toString());
		}
		
		/// <summary>
		/// Parses "=TYPE[:FNAME]"; a missing '=' or an unknown type is a usage error and ends the
		/// process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFormatter(string raw)
		{
			if (!raw.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing formatter type");
			}

			string type = raw.Substring(1).Trim();
			string fileName = "";
			// "=xml:out.xml" splits into type "xml" and file "out.xml"; "=plain" has no colon, so
			// the file name stays empty and output goes to the console.
			int colon = type.IndexOf(':');
			if (colon != -1)
			{
				fileName = type.Substring(colon + 1).Trim();
				type = type.Substring(0, colon).Trim();
			}

			if (!FormatterRegistry.IsValid(type))
			{
				this.UsageError("Missing/invalid formatter type");
			}

			// If the file cannot be opened ReportError exits, so target differs from the console
			// stream only when a file was actually opened.
			java.io.FilterOutputStream target = output;
			if (fileName.Length > 0)
			{
				try
				{
					target = new java.io.BufferedOutputStream(new java.io.FileOutputStream(fileName));
				}
				catch (java.io.FileNotFoundException x)
				{
					this.ReportError(x.getMessage());
				}
			}

			// The flag passed to Create is true only when the formatter writes to a file stream
			// created here.
			this.listeners.add(FormatterRegistry.Create(type, target, !object.ReferenceEquals(target, output)));
		}
		
		/// <summary>
		/// Prefixes "Error: " and exits with status -1 without printing usage.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportError(string message)
		{
			this.ExitWithMessage(new java.lang.StringBuffer().append("Error: ").append(message).toString());
		}
		
		/// <summary>
		/// Maps the check outcome to status 0 on success and 1 on failure, keeping both apart from
		/// the -1 used for errors.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Exit(bool success)
		{
			this.Exit(success ? 0 : 1);
		}
		
		/// <summary>
		/// Tests prefixes in a fixed order and the first match wins, so text after the name, such
		/// as "=6" or a '+'/'-' suffix, goes to the matching handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ProcessOption(string option)
		{
			if (option.StartsWith(includesOption.getName(), StringComparison.Ordinal))
			{
				this.AddIncludes(option.Substring(includesOption.getName().Length));
			}
			else if (option.StartsWith(excludesOption.getName(), StringComparison.Ordinal))
			{
				this.AddExcludes(option.Substring(excludesOption.getName().Length));
			}
			else if (option.StartsWith(Option.LANGUAGE.getName(), StringComparison.Ordinal))
			{
				this.SetLanguage(option.Substring(Option.LANGUAGE.getName().Length));
			}
			else if (option.StartsWith(Option.THRESHOLD.getName(), StringComparison.Ordinal))
			{
				this.SetThreshold(option.Substring(Option.THRESHOLD.getName().Length));
			}
			else if (option.StartsWith(formatterOption.getName(), StringComparison.Ordinal))
			{
				this.AddFormatter(option.Substring(formatterOption.getName().Length));
			}
			else if (option.StartsWith(configOption.getName(), StringComparison.Ordinal))
			{
				this.ReadConfig(option.Substring(configOption.getName().Length));
			}
			else if (option.StartsWith(Option.IGNORE_BLOCKS.getName(), StringComparison.Ordinal))
			{
				this.SetIgnoreBlocks(option.Substring(Option.IGNORE_BLOCKS.getName().Length));
			}
			else if (option.StartsWith("balance", StringComparison.Ordinal) || option.StartsWith("ignore", StringComparison.Ordinal) || option.StartsWith("report", StringComparison.Ordinal) || option.StartsWith(Option.FAIL_ON_DUPLICATION.getName(), StringComparison.Ordinal))
			{
				this.SetBooleanOption(option);
			}
			else
			{
				// No prefix matched, so the option is rejected with usage and the process ends.
				this.UsageError(new java.lang.StringBuffer().append("Invalid option : '").append(option).append("'").toString());
			}
		}
		
		/// <summary>
		/// A bare argument names a path to include, with no '=' expected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddFile(string spec)
		{
			this.includes.add(new FileSpecFilter(this.CreateFileSpec(spec)));
		}
		
		/// <summary>
		/// Unlike AddFile, the "-includes" form requires "=" before the spec.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddIncludes(string raw)
		{
			this.includes.add(new FileSpecFilter(this.ParseFileSpec(raw)));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddExcludes(string raw)
		{
			this.excludes.add(new PatternFileFilter(this.ParseFileSpec(raw)));
		}
		
		/// <summary>
		/// Requires "=NAME" with a non-empty, recognised name; each failed check ends the process,
		/// so valueOf only sees valid names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetLanguage(string raw)
		{
			if (!raw.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing language");
			}

			string language = raw.Substring(1).Trim();
			if (language.Length == 0)
			{
				this.UsageError("Missing language");
			}

			if (!Language.isValidLanguage(language))
			{
				this.UsageError(new java.lang.StringBuffer()
					.append("Invalid language : '").append(language).append("'").toString());
			}

			this.options.setOption(Option.LANGUAGE, Language.valueOf(language));
		}
		
		/// <summary>
		/// Parses "=N" after trimming: "=5" gives 5, "=abc" fails parsing and "=1" falls below the
		/// minimum of 2, both ending in a usage error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetThreshold(string raw)
		{
			if (!raw.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing threshold");
			}
			
			// The zero start value is never used when parsing fails, because UsageError does not
			// return.
			int threshold = 0;
			try
			{
				threshold = java.lang.Integer.parseInt(raw.Substring(1).Trim());
			}
			catch (java.lang.NumberFormatException)
			{
				this.UsageError("Missing/invalid threshold");
			}

			if (threshold < 2)
			{
				this.UsageError("Threshold can't be less that 2");
			}

			this.options.setThreshold(threshold);
		}
		
		/// <summary>
		/// Requires "=FNAME" with a non-blank name; a read failure is reported as an error and ends
		/// the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadConfig(string raw)
		{
			if (!raw.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing config filename");
			}
			
			string configFile = raw.Substring(1).Trim();
			if (configFile.Length == 0)
			{
				this.UsageError("Missing config filename");
			}
			
			try
			{
				this.LoadConfigFile(configFile);
			}
			catch (java.io.IOException x)
			{
				this.ReportError(x.getMessage());
			}
		}
		
		/// <summary>
		/// Text after '=' is passed untrimmed to BlockMarkers.Parse; an IllegalStateException from
		/// parsing becomes a usage error showing its message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetIgnoreBlocks(String arg)
		{
			if (!arg.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing block markers");
			}
			
			BlockMarkers markers = null;
			try
			{
				markers = BlockMarkers.Parse(arg.Substring(1));
			}
			catch (java.lang.IllegalStateException x)
			{
				this.UsageError(x.getMessage());
			}
			
			this.options.setOption(Option.IGNORE_BLOCKS, markers);
		}
		
		/// <summary>
		/// A trailing '-' sets the named option false, while a trailing '+' or no suffix sets it
		/// true; the suffix is removed before the name is validated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBooleanOption(string option)
		{
			if (option.EndsWith("-", StringComparison.Ordinal))
			{
				this.SetOption(option.Substring(0, option.Length - 1), false);
			}
			else if (option.EndsWith("+", StringComparison.Ordinal))
			{
				this.SetOption(option.Substring(0, option.Length - 1), true);
			}
			else
			{
				this.SetOption(option, true);
			}
		}
		
		/// <summary>
		/// Prints the message, then the full usage table, which ends the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UsageError(string message)
		{
			output.println(new java.lang.StringBuffer().append("Error: ").append(message).toString());
			this.PrintUsage();
		}
		
		/// <summary>
		/// Validation comes first so valueOf is only reached for a recognised name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetOption(string name, bool value)
		{
			if (!Option.isValidOption(name))
			{
				this.UsageError(new java.lang.StringBuffer().append("Invalid option : '").append(name).append("'").toString());
			}

			this.options.setOption(Option.valueOf(name), value);
		}
		
		/// <summary>
		/// Each non-blank line, trimmed, is handled exactly like a command-line argument, so config
		/// lines may hold options, further "-config" entries or plain paths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]{ "java.io.IOException" })]
		private void LoadConfigFile(string fileName)
		{
			java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(fileName));
			try
			{
				string raw;
				while ((raw = reader.readLine()) != null)
				{
					string line = raw.Trim();
					if (line.Length > 0)
					{
						this.ProcessArgument(line);
					}
				}
			}
			finally
			{
				// The reader is closed whether reading finishes or throws.
				reader.close();
			}
		}
		
		/// <summary>
		/// Blank or whitespace-only specs are rejected; otherwise the path is made absolute against
		/// the current working directory.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private FileSpec CreateFileSpec(string spec)
		{
			if (spec.Trim().Length == 0)
			{
				this.UsageError("Missing filespec");
			}
			
			return new FileSpec(new java.io.File(spec).getAbsolutePath());
		}
		
		/// <summary>
		/// Strips the leading '=' required by the "-includes" and "-excludes" forms, so "=src"
		/// becomes "src" before CreateFileSpec checks it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private FileSpec ParseFileSpec(string raw)
		{
			if (!raw.StartsWith("=", StringComparison.Ordinal))
			{
				this.UsageError("Missing filespec");
			}
			
			return this.CreateFileSpec(raw.Substring("=".Length));
		}
		
		/// <summary>
		/// Shared end point for usage and errors: the message is printed to the console stream,
		/// then the process exits with status -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExitWithMessage(string message)
		{
			output.println(message);
			this.Exit(- 1);
		}
		
		/// <summary>
		/// Every exit in this class passes through here to System.exit, which ends the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Exit(int status)
		{
			java.lang.System.exit(status);
		}
		
		/// <summary>
		/// Run ends the process through System.exit on every path that completes, so nothing placed
		/// after it would run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Main(string[] arguments)
		{
			SimianMain main = new SimianMain(arguments);
			main.Run();
		}
	}
}
