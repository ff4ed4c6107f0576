using java.io;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Accepts a path when the include filter accepts it and the exclude filter does not.
    /// </summary>
    internal sealed class FilteredFileSink : Object, FileFilter
    {
        private readonly FileSpecFilter _include;

        private readonly CompositeFileFilter _exclude;

        public FilteredFileSink(FileSpecFilter include, CompositeFileFilter exclude)
        {
            Assert.NotNull(include, "include");
            Assert.NotNull(exclude, "exclude");
            _include = include;
            _exclude = exclude;
        }

        public bool accept(File file)
        {
            return _include.accept(file) && !_exclude.accept(file);
        }
    }
}
