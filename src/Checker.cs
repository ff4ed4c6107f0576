/*
 * Collects each file's significant lines as digests, finds every run of at least threshold
 * consecutive significant lines that recurs, and reports each recurring run once at its greatest
 * length. Add must be called for every file before check; the constructor already fires
 * startCheck, so listener events arrive as startCheck, one fileProcessed per Add, then startSet,
 * block and endSet for each set, then endCheck. FindSets grows matches a line at a time by joining
 * adjacent duplicated windows, and keeps chains of equal-digest blocks through a shared tails map
 * keyed by digest. check then turns the chains into listener events and a Summary.
 */
using java.io;
using java.lang;
using java.util;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Finds the runs of at least threshold significant lines that stand in two or more places
    /// and reports each once, at its longest.
    /// </summary>
    public sealed class Checker : Object
    {
        private readonly AuditListener _listener;

        private readonly Options _options;

        /// <summary>
        /// Started at construction, so the reported processing time covers the Add calls as well as
        /// check.
        /// </summary>
        private readonly Stopwatch _stopwatch = Stopwatch.StartNew();

        /// <summary>
        /// In Add order; FindSets and the summary totals walk the files in this order.
        /// </summary>
        private readonly List<FileLines> _files = new List<FileLines>();

        /// <summary>
        /// Line count of each chain, keyed by its root block; filled by Chain and read by check and
        /// CompareSets.
        /// </summary>
        private readonly Dictionary<SyntaxBlock, int> _lineCounts = new Dictionary<SyntaxBlock, int>();

        public Checker(AuditListener listener, Options options)
        {
            Assert.NotNull(listener, "listener");
            Assert.NotNull(options, "options");
            _listener = listener;
            _options = options;
            _listener.startCheck(options);
        }

        internal Options GetOptions()
        {
            return _options;
        }

        /// <summary>
        /// Takes one file's significant lines and the raw line number of each.
        /// </summary>
        internal void Add(SourceFile sourceFile, int[] lineNumbers, string[] lines)
        {
            Assert.NotNull(sourceFile, "sourceFile");
            // lineNumbers[i] must be the raw line number of lines[i]; FindSets and MarkDuplicated
            // read the two arrays in parallel.
            _files.Add(new FileLines(sourceFile, lineNumbers, lines));
            sourceFile.MarkProcessed();
            _listener.fileProcessed(sourceFile);
        }

        /// <summary>
        /// Reports every set, longest first, then the summary. False when duplication was found
        /// and fails the check.
        /// </summary>
        public bool check()
        {
            int threshold = _options.getThreshold();
            List<SyntaxBlock> sets = FindSets(threshold);
            Summary summary = new Summary();
            // One flag per significant line of each file, so a line covered by several overlapping
            // blocks is counted once.
            Dictionary<SourceFile, bool[]> duplicated = new Dictionary<SourceFile, bool[]>();
            foreach (SyntaxBlock root in sets)
            {
                _listener.startSet(_lineCounts[root]);
                // Walks the chain from the root through GetChild; each block is one place where
                // the run stands.
                for (SyntaxBlock block = root; block != null; block = block.GetChild())
                {
                    _listener.block(block);
                    summary.DuplicateBlockCount++;
                    MarkDuplicated(duplicated, block);
                }
                // The text is read from the root's file only, once per set.
                _listener.endSet(_options.hasOption(Option.REPORT_DUPLICATE_TEXT) ? ReadText(root) : null);
            }
            foreach (FileLines file in _files)
            {
                summary.TotalFileCount++;
                summary.TotalRawLineCount += file.SourceFile.getRawLineCount();
                summary.TotalSignificantLineCount += file.SourceFile.getSignificantLineCount();
            }
            foreach (bool[] lines in duplicated.Values)
            {
                summary.DuplicateFileCount++;
                summary.DuplicateLineCount += System.Array.FindAll(lines, line => line).Length;
            }
            summary.ProcessingTime = _stopwatch.ElapsedMilliseconds;
            _listener.endCheck(summary);
            // Passes when nothing was found, or when duplication is not set to fail the check.
            return sets.Count == 0 || !_options.hasOption(Option.FAIL_ON_DUPLICATION);
        }

        /// <summary>
        /// Level 1 holds a block for each window of threshold lines, chained with the blocks of
        /// the same digest. Each further level joins two overlapping duplicated blocks of the
        /// level below that follow each other in a file; a joined block that stands in one place
        /// only is detached again. A chain of two or more blocks is reported unless every block
        /// in it is subsumed by a longer duplicate.
        /// </summary>
        private List<SyntaxBlock> FindSets(int threshold)
        {
            Dictionary<long, SyntaxBlock> tails = new Dictionary<long, SyntaxBlock>();
            List<SyntaxBlock> roots = new List<SyntaxBlock>();
            List<SyntaxBlock[]> level = new List<SyntaxBlock[]>();
            foreach (FileLines file in _files)
            {
                // One window per start position: 10 significant lines with threshold 6 give 5
                // windows, and a file shorter than threshold gives none.
                SyntaxBlock[] windows = new SyntaxBlock[System.Math.Max(0, file.Hashes.Length - threshold + 1)];
                for (int start = 0; start < windows.Length; start++)
                {
                    long digest = file.Hashes[start];
                    // Folds the window's line digests left to right: threshold 3 gives
                    // Combine(Combine(h0, h1), h2).
                    for (int index = 1; index < threshold; index++)
                    {
                        digest = Digest.Combine(digest, file.Hashes[start + index]);
                    }
                    // Bounds are raw line numbers, so a block spans any lines dropped between its
                    // significant lines. Tail finds the last block built with this digest before
                    // Chain makes the new block the tail.
                    windows[start] = Chain(tails, roots, threshold, new SyntaxBlock(file.SourceFile, file.LineNumbers[start], file.LineNumbers[start + threshold - 1], digest, Tail(tails, digest)));
                }
                level.Add(windows);
            }
            // Windows whose digest occurs only once are dropped; if none recur, no longer level is
            // built.
            bool found = DetachSingles(level);
            // Each pass builds blocks one line longer and stops once a level has no duplicated
            // block left; each level's arrays are one shorter, so the loop ends.
            for (int lineCount = threshold + 1; found; lineCount++)
            {
                List<SyntaxBlock[]> next = new List<SyntaxBlock[]>();
                foreach (SyntaxBlock[] blocks in level)
                {
                    // Positions stay the start positions within the file, so start and start + 1
                    // are neighbouring windows even after nulls were put in.
                    SyntaxBlock[] joined = new SyntaxBlock[System.Math.Max(0, blocks.Length - 1)];
                    for (int start = 0; start < joined.Length; start++)
                    {
                        SyntaxBlock top = blocks[start];
                        SyntaxBlock bottom = blocks[start + 1];
                        if (top != null && bottom != null)
                        {
                            // The digest depends only on the halves' digests, so equal runs in
                            // different places get equal digests and meet in tails.
                            long digest = Digest.Combine(top.GetDigest(), bottom.GetDigest());
                            joined[start] = Chain(tails, roots, lineCount, MergedBlock.Join(Tail(tails, digest), top, bottom));
                        }
                    }
                    next.Add(joined);
                }
                found = DetachSingles(next);
                level = next;
            }
            // Only chains of two or more blocks are sets, and a set is dropped when every block in
            // it reports isSubsumed.
            List<SyntaxBlock> sets = roots.FindAll(root => root.HasChild() && !IsSubsumed(root));
            sets.Sort(CompareSets);
            return sets;
        }

        private static SyntaxBlock Tail(Dictionary<long, SyntaxBlock> tails, long digest)
        {
            SyntaxBlock tail;
            return tails.TryGetValue(digest, out tail) ? tail : null;
        }

        private SyntaxBlock Chain(Dictionary<long, SyntaxBlock> tails, List<SyntaxBlock> roots, int lineCount, SyntaxBlock block)
        {
            // Only a chain's first block becomes a root, and it records how many lines the chain's
            // blocks span.
            if (block.IsRoot())
            {
                roots.Add(block);
                _lineCounts[block] = lineCount;
            }
            // Later blocks with this digest are built with this one as their tail.
            tails[block.GetDigest()] = block;
            return block;
        }

        /// <summary>
        /// Detaches each block that is alone in its chain and drops it from the level, and drops
        /// the files that have no block left. True when any block is left.
        /// </summary>
        private static bool DetachSingles(List<SyntaxBlock[]> level)
        {
            foreach (SyntaxBlock[] blocks in level)
            {
                for (int index = 0; index < blocks.Length; index++)
                {
                    // A root without a child is the only block with its digest.
                    if (blocks[index] != null && blocks[index].IsRoot() && !blocks[index].HasChild())
                    {
                        blocks[index].Detach();
                        blocks[index] = null;
                    }
                }
            }
            // Files with no block left are dropped so that later levels skip them.
            level.RemoveAll(blocks => System.Array.TrueForAll(blocks, block => block == null));
            return level.Count > 0;
        }

        private static bool IsSubsumed(SyntaxBlock root)
        {
            for (SyntaxBlock block = root; block != null; block = block.GetChild())
            {
                if (!block.isSubsumed())
                {
                    return false;
                }
            }
            return true;
        }

        private int CompareSets(SyntaxBlock left, SyntaxBlock right)
        {
            // Longer sets first; ties go by file name in ordinal order, then by the root's start
            // line.
            int order = _lineCounts[right].CompareTo(_lineCounts[left]);
            if (order == 0)
            {
                order = string.CompareOrdinal(left.getSourceFile().getFilename(), right.getSourceFile().getFilename());
            }
            return order != 0 ? order : left.getStartLineNumber().CompareTo(right.getStartLineNumber());
        }

        private FileLines FindFile(SourceFile sourceFile)
        {
            // Matches by reference against the SourceFile given to Add.
            return _files.Find(file => file.SourceFile == sourceFile);
        }

        private void MarkDuplicated(Dictionary<SourceFile, bool[]> duplicated, Block block)
        {
            FileLines file = FindFile(block.getSourceFile());
            bool[] lines;
            if (!duplicated.TryGetValue(file.SourceFile, out lines))
            {
                lines = new bool[file.LineNumbers.Length];
                duplicated[file.SourceFile] = lines;
            }
            // Compares raw line numbers because block bounds are raw lines, while the flags index
            // significant lines.
            for (int index = 0; index < lines.Length; index++)
            {
                lines[index] |= file.LineNumbers[index] >= block.getStartLineNumber() && file.LineNumbers[index] <= block.getEndLineNumber();
            }
        }

        /// <summary>
        /// The block's lines as they stand in its file.
        /// </summary>
        private static string ReadText(Block block)
        {
            StringBuffer text = new StringBuffer();
            BufferedReader reader = new BufferedReader(new FileReader(block.getSourceFile().getFilename()));
            try
            {
                string line;
                // Lines are numbered from 1, and reading stops after the end line or at the end of
                // the file.
                for (int lineNumber = 1; (line = reader.readLine()) != null && lineNumber <= block.getEndLineNumber(); lineNumber++)
                {
                    if (lineNumber >= block.getStartLineNumber())
                    {
                        // Every raw line between the bounds is included, joined by "\n" with no
                        // line end after the last.
                        text.append(lineNumber > block.getStartLineNumber() ? "\n" : "").append(line);
                    }
                }
            }
            finally
            {
                // Closed even when reading throws.
                reader.close();
            }
            return text.toString();
        }

        private sealed class FileLines
        {
            internal readonly SourceFile SourceFile;

            internal readonly int[] LineNumbers;

            internal readonly long[] Hashes;

            internal FileLines(SourceFile sourceFile, int[] lineNumbers, string[] lines)
            {
                SourceFile = sourceFile;
                LineNumbers = lineNumbers;
                // One digest per significant line; windows and joins combine only these.
                Hashes = System.Array.ConvertAll(lines, Digest.Of);
            }
        }

        private sealed class Summary : Object, CheckSummary
        {
            internal int DuplicateFileCount;

            internal int DuplicateLineCount;

            internal int DuplicateBlockCount;

            internal int TotalFileCount;

            internal int TotalRawLineCount;

            internal int TotalSignificantLineCount;

            internal long ProcessingTime;

            public int getDuplicateFileCount()
            {
                return DuplicateFileCount;
            }

            public int getDuplicateLineCount()
            {
                return DuplicateLineCount;
            }

            public int getDuplicateBlockCount()
            {
                return DuplicateBlockCount;
            }

            public int getDuplicateLinePercentage()
            {
                // Integer percentage rounded down: 37 duplicated of 200 significant lines gives
                // 18, and zero significant lines give 0.
                return TotalSignificantLineCount == 0 ? 0 : DuplicateLineCount * 100 / TotalSignificantLineCount;
            }

            public int getTotalFileCount()
            {
                return TotalFileCount;
            }

            public int getTotalRawLineCount()
            {
                return TotalRawLineCount;
            }

            public int getTotalSignificantLineCount()
            {
                return TotalSignificantLineCount;
            }

            public long getProcessingTime()
            {
                return ProcessingTime;
            }
        }
    }
}
