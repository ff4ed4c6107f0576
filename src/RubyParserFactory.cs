/*
 * Builds the stream parser for Ruby sources. Blocks of lines between "=begin" and "=end" always go
 * through a BlockSkippingSource, since no option turns this off. The rest of the stream goes
 * through the shared BuildPipeline and a CommentFilter, and a RubyTokenizer reads it.
 */
using System.Runtime.CompilerServices;
using au.com.rendaro.simian;

namespace au.com.rendaro.simian
{
	using Modifiers = IKVM.Attributes.Modifiers;
	using HideFromReflection = IKVM.Attributes.HideFromReflectionAttribute;
	using InnerClass = IKVM.Attributes.InnerClassAttribute;
	using Throws = IKVM.Attributes.ThrowsAttribute;
	using SourceFileAttribute = IKVM.Attributes.SourceFileAttribute;
	[SourceFile(null)]
	sealed internal class RubyParserFactory : ParserFactoryBase
	{

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static BlockMarkers CommentMarkers;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set ModifierWords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set IgnoredWords;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RubyParserFactory()
		{
		}

		static RubyParserFactory()
		{
			CommentMarkers = new BlockMarkers("=begin", "=end");
			// The modifier set includes block words such as "begin", "end" and "do", so with
			// IGNORE_MODIFIERS they are dropped along with the access and definition words.
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"begin", "end", "class", "def", "module", "private", "protected", "public", "do"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"require", "require_gem"}));
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		sealed public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			// This checks options here as well as inside BuildPipeline, because the
			// BlockSkippingSource is created before BuildPipeline runs.
			Assert.NotNull(options, "options");
			IValueWriter writer = BuildPipeline(new BlockSkippingSource(handler, CommentMarkers), options, ModifierWords, IgnoredWords);
			// The CommentFilter is the outermost writer, so the tokenizer's output reaches it
			// before the pipeline filters.
			return new RubyTokenizer(new CommentFilter(writer));
		}
	}
}
