/*
 * Selects and loads source files from disk. DirectoryScanner walks a base directory recursively,
 * keeps entries that pass its filter, and hands each file to FileLoader. FileLoader opens a
 * buffered reader, passes the absolute path and the reader to a stream loader, and then closes the
 * reader. CompositeFileFilter accepts a file when any one of its filters does. PatternFileFilter
 * matches the file's path against a file spec.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	internal sealed class PatternFileFilter : FileFilterBase
	{
		public PatternFileFilter(FileSpec fileSpec) : base(fileSpec)
		{
		}

		public override bool accept(File file)
		{
			Assert.NotNull(file, "file");
			return this.Matches(file.getPath(), false);
		}
	}

	internal sealed class CompositeFileFilter : global::java.lang.Object, FileFilter
	{
		private readonly Collection filters;

		public CompositeFileFilter(Collection filters)
		{
			Assert.NotNull(filters, "filters");
			this.filters = filters;
		}

		/// <summary>
		/// Stops at the first filter that accepts the file; an empty collection accepts nothing.
		/// </summary>
		public bool accept(File file)
		{
			Iterator iterator = this.filters.iterator();
			while (true)
			{
				if (iterator.hasNext())
				{
					if (!((FileFilter)iterator.next()).accept(file))
					{
						continue;
					}
					return true;
				}
				break;
			}
			return false;
		}
	}

	public sealed class FileLoader : global::java.lang.Object
	{
		private readonly StreamLoader streamLoader;

		public FileLoader(StreamLoader streamLoader)
		{
			Assert.NotNull(streamLoader, "streamLoader");
			this.streamLoader = streamLoader;
		}

		public void Load(File file)
		{
			Assert.NotNull(file, "file");
			// FileReader decodes the file with the platform default character set.
			BufferedReader bufferedReader = new BufferedReader(new FileReader(file));
			try
			{
				this.streamLoader.load(file.getAbsolutePath(), bufferedReader);
			}
			finally
			{
				// The reader is closed in finally, so the file handle is released even when the
				// stream loader throws.
				bufferedReader.close();
			}
		}

		public void Load(string filename)
		{
			Assert.NotNull(filename, "filename");
			this.Load(new File(filename));
		}

		public void Load(File[] files)
		{
			Assert.NotNull(files, "files");
			int index = 0;
			while (index < files.Length)
			{
				this.Load(files[index]);
				index++;
			}
		}

		public void Load(string[] filenames)
		{
			Assert.NotNull(filenames, "filenames");
			int index = 0;
			while (index < filenames.Length)
			{
				this.Load(filenames[index]);
				index++;
			}
		}
	}

	internal sealed class DirectoryScanner : global::java.lang.Object
	{
		private readonly FileLoader fileLoader;
		private readonly FileFilter fileFilter;
		private readonly File baseDirectory;

		public DirectoryScanner(File baseDirectory, FileFilter fileFilter, FileLoader fileLoader)
		{
			Assert.NotNull(baseDirectory, "baseDirectory");
			Assert.NotNull(fileFilter, "fileFilter");
			Assert.NotNull(fileLoader, "fileLoader");
			this.fileLoader = fileLoader;
			this.fileFilter = fileFilter;
			this.baseDirectory = baseDirectory;
		}

		private void loadPath(File path)
		{
			Assert.IsTrue(path != null, "path can't be null");
			// Subdirectories must pass the filter too, so a filter that rejects a directory skips
			// its whole subtree. listFiles returns null when path is not a readable directory, and
			// that case loads nothing.
			File[] files = path.listFiles(this.fileFilter);
			if (files != null)
			{
				this.loadFiles(files);
			}
		}

		private void loadFiles(File[] files)
		{
			Assert.NotNull(files, "files");
			int index = 0;
			while (index < files.Length)
			{
				File file = files[index];
				if (file.isDirectory())
				{
					this.loadPath(file);
				}
				else
				{
					this.fileLoader.Load(file);
				}
				index++;
			}
		}

		public void Traverse()
		{
			this.loadPath(this.baseDirectory);
		}
	}
}
