/*
 * Builds one syntax block spanning two blocks, from the top block's first line to the bottom
 * block's last line, in the top block's source file, with their two digests combined. Join
 * registers the new block as a parent of both halves. Detach unlinks it from both. ProcessChildren
 * clears whichever half is handed to it and fails for any other block.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	internal sealed class MergedBlock : SyntaxBlock
	{
		private SyntaxBlock left;
		private SyntaxBlock right;

		private MergedBlock(SourceFile sourceFile, int startLine, int endLine, long digest, SyntaxBlock enclosing, SyntaxBlock left, SyntaxBlock right) : base(sourceFile, startLine, endLine, digest, enclosing)
		{
			this.left = left;
			this.right = right;
		}

		public static SyntaxBlock Join(SyntaxBlock enclosing, SyntaxBlock top, SyntaxBlock bottom)
		{
			Assert.NotNull(top, "top");
			Assert.NotNull(bottom, "bottom");
			MergedBlock merged = new MergedBlock(top.getSourceFile(), top.getStartLineNumber(), bottom.getEndLineNumber(), Digest.Combine(top.GetDigest(), bottom.GetDigest()), enclosing, top, bottom);
			top.AddParent(merged);
			bottom.AddParent(merged);
			return merged;
		}

		public override void Detach()
		{
			base.Detach();
			// Clearing each field after unlinking keeps a second Detach from calling RemoveParent
			// on the same child again.
			if (this.left != null)
			{
				this.left.RemoveParent(this);
				this.left = null;
			}
			if (this.right != null)
			{
				this.right.RemoveParent(this);
				this.right = null;
			}
		}

		protected internal override void ProcessChildren(Block block)
		{
			Assert.NotNull(block, "block");
			if (this.left == block)
			{
				this.left = null;
				return;
			}
			if (this.right == block)
			{
				this.right = null;
				return;
			}
			Assert.Fail("Not a child");
		}
	}
}
