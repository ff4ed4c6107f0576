/*
 * A block found in a source file, defined by a line range and a digest. It links to at most one
 * enclosing block and one child, and refers to at most two parent blocks. SetEnclosing and
 * SetChild keep the enclosing/child link two-way, each updating the other side. Detach unlinks
 * both directions and then calls ProcessChildren on each parent, which this class answers with a
 * failure.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal class SyntaxBlock : Object, Block
    {
        private readonly SourceFile _sourceFile;

        private readonly int _startLineNumber;

        private readonly int _endLineNumber;

        private readonly long _digest;

        /// <summary>
        /// Null for a root block; when set, that block's _child points back here.
        /// </summary>
        private SyntaxBlock _enclosing;

        private SyntaxBlock _child;

        /// <summary>
        /// Filled in order by AddParent; a block with either parent set counts as subsumed.
        /// </summary>
        private SyntaxBlock _firstParent;

        private SyntaxBlock _secondParent;

        public SyntaxBlock(SourceFile sourceFile, int startLineNumber, int endLineNumber, long digest, SyntaxBlock enclosing)
        {
            Assert.NotNull(sourceFile, "sourceFile");
            _sourceFile = sourceFile;
            _startLineNumber = startLineNumber;
            _endLineNumber = endLineNumber;
            _digest = digest;
            SetEnclosing(enclosing);
        }

        /// <summary>
        /// Early returns on an unchanged value end the mutual calls with SetChild. For a new block
        /// with enclosing E that has no child, E.SetChild(this) stores this and calls back
        /// SetEnclosing(E), which finds E already set and returns. Storing the new value before
        /// calling across is what lets that check stop the recursion.
        /// </summary>
        private void SetEnclosing(SyntaxBlock enclosing)
        {
            if (_enclosing == enclosing)
            {
                return;
            }
            SyntaxBlock previous = _enclosing;
            _enclosing = enclosing;
            if (previous != null)
            {
                previous.SetChild(null);
            }
            if (enclosing != null)
            {
                enclosing.SetChild(this);
            }
        }

        public SyntaxBlock GetChild()
        {
            return _child;
        }

        private void SetChild(SyntaxBlock child)
        {
            if (_child == child)
            {
                return;
            }
            SyntaxBlock previous = _child;
            _child = child;
            if (previous != null)
            {
                previous.SetEnclosing(null);
            }
            if (child != null)
            {
                child.SetEnclosing(this);
            }
        }

        /// <summary>
        /// Reached on each parent from a detaching block; this version fails through Assert.Fail,
        /// so only an overriding subclass can act as a parent here.
        /// </summary>
        protected internal virtual void ProcessChildren(Block block)
        {
            Assert.Fail("No children");
        }

        public SourceFile getSourceFile()
        {
            return _sourceFile;
        }

        public int getStartLineNumber()
        {
            return _startLineNumber;
        }

        public int getEndLineNumber()
        {
            return _endLineNumber;
        }

        public long GetDigest()
        {
            return _digest;
        }

        public bool IsRoot()
        {
            return _enclosing == null;
        }

        public bool HasChild()
        {
            return GetChild() != null;
        }

        public bool isSubsumed()
        {
            return _firstParent != null || _secondParent != null;
        }

        public virtual void Detach()
        {
            // Child and enclosing links are cleared first, so the block is out of the chain before
            // its parents are told.
            SetChild(null);
            SetEnclosing(null);
            if (_firstParent != null)
            {
                _firstParent.ProcessChildren(this);
            }
            if (_secondParent != null)
            {
                _secondParent.ProcessChildren(this);
            }
        }

        /// <summary>
        /// The first slot fills before the second, and a third parent fails the assertion.
        /// </summary>
        protected internal void AddParent(SyntaxBlock block)
        {
            Assert.IsTrue(block != null, "block can't be null");
            if (_firstParent == null)
            {
                _firstParent = block;
            }
            else if (_secondParent == null)
            {
                _secondParent = block;
            }
            else
            {
                Assert.Fail("Already two parents");
            }
        }

        /// <summary>
        /// Matches by reference against either slot and fails if the block is neither parent.
        /// </summary>
        protected internal void RemoveParent(Block block)
        {
            Assert.NotNull(block, "block");
            if (_firstParent == block)
            {
                _firstParent = null;
            }
            else if (_secondParent == block)
            {
                _secondParent = null;
            }
            else
            {
                Assert.Fail("Not a parent");
            }
        }
    }
}
