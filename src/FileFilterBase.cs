using java.io;
using java.lang;
using java.util;
using Regex = System.Text.RegularExpressions.Regex;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Matches paths against a FileSpec, segment by segment.
    /// </summary>
    internal abstract class FileFilterBase : Object, FileFilter
    {
        private readonly FileSpec _spec;

        protected FileFilterBase(FileSpec spec)
        {
            Assert.NotNull(spec, "spec");
            _spec = spec;
        }

        public abstract bool accept(File file);

        /// <summary>
        /// The spec's base directory, where the search for matching files starts.
        /// </summary>
        public File GetBaseDirectory()
        {
            return new File(_spec.getBaseDirectory());
        }

        /// <summary>
        /// A file matches when the whole spec matches its path. A directory matches when files
        /// that match could lie below it, that is, when it matches a leading part of the spec.
        /// </summary>
        public bool Matches(string path, bool isDirectory)
        {
            Assert.NotNull(path, "path");
            return Matches(_spec.GetSegments(), 0, FileSpec.Split(path), 0, isDirectory);
        }

        private static bool Matches(string[] spec, int specIndex, string[] path, int pathIndex, bool isDirectory)
        {
            if (pathIndex == path.Length)
            {
                if (isDirectory)
                {
                    return specIndex < spec.Length;
                }
                while (specIndex < spec.Length && spec[specIndex] == "**")
                {
                    specIndex++;
                }
                return specIndex == spec.Length;
            }
            if (specIndex == spec.Length)
            {
                return false;
            }
            if (spec[specIndex] == "**")
            {
                return Matches(spec, specIndex + 1, path, pathIndex, isDirectory) || Matches(spec, specIndex, path, pathIndex + 1, isDirectory);
            }
            return MatchesSegment(spec[specIndex], path[pathIndex]) && Matches(spec, specIndex + 1, path, pathIndex + 1, isDirectory);
        }

        private static bool MatchesSegment(string pattern, string name)
        {
            string regex = Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".");
            return Regex.IsMatch(name, "^" + regex + "$");
        }
    }
}
