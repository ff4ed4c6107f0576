/*
 * Adapts a FileSpec into a file filter: a file is accepted when its path and directory flag
 * satisfy the spec through the inherited Matches check.
 */
namespace au.com.rendaro.simian
{
	using ModifiersAttribute = IKVM.Attributes.ModifiersAttribute;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;
	[Modifiers(IKVM.Attributes.Modifiers.Super)]
	internal sealed class FileSpecFilter : FileFilterBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FileSpecFilter(FileSpec spec) : base(spec)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool accept(java.io.File file)
		{
			Assert.NotNull(file, "file");
			return base.Matches(file.getPath(), file.isDirectory());
		}
	}
}
