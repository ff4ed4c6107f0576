/*
 * Builds the stream parser for C# sources with the shared BuildPipeline and no keyword classifier.
 * The only per-call choice is how #region and #endregion lines are treated, and the IGNORE_REGIONS
 * option decides it. Both the line source and the ignore set change together, so the two always
 * stay consistent with each other.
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
	sealed internal class CSharpParserFactory : ParserFactoryBase
	{

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set IgnoredWordsWithRegions;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static BlockMarkers RegionMarkers;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set IgnoredWords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set ModifierWords;

		private const string RegionStart = "#region";

		private const string RegionEnd = "#endregion";

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CSharpParserFactory()
		{
		}

		static CSharpParserFactory()
		{
			// Both markers are the same strings that are added to IgnoredWordsWithRegions below,
			// so the skipping source and the ignore filter agree on what a region line looks like.
			RegionMarkers = new BlockMarkers(RegionStart, RegionEnd);
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"abstract", "checked", "class", "const", "delegate", "enum", "explicit", "extern", "implicit", "interface", "internal", "override", "params", "private", "protected", "public", "readonly", "static", "ref", "sealed", "struct", "unchecked", "unsafe", "volatile"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"namespace", "using"}));
			// This is a separate copy rather than IgnoredWords with two words added, because
			// IgnoredWords must stay unchanged for the IGNORE_REGIONS case in CreateParser.
			IgnoredWordsWithRegions = new java.util.HashSet();
			IgnoredWordsWithRegions.addAll(IgnoredWords);
			IgnoredWordsWithRegions.add(RegionStart);
			IgnoredWordsWithRegions.add(RegionEnd);
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			Assert.NotNull(options, "options");
			ILineHandler source = handler;
			java.util.Set ignoredWords = IgnoredWordsWithRegions;
			// With the option set, lines pass through a BlockSkippingSource bounded by the region
			// markers, and the plain ignore set is used. Without it, the raw handler is kept, and
			// the marker words are only removed as ignored words.
			if (options.hasOption(Option.IGNORE_REGIONS))
			{
				source = new BlockSkippingSource(handler, RegionMarkers);
				ignoredWords = IgnoredWords;
			}
			// Modifier words reach BuildPipeline on every call but are filtered only when
			// IGNORE_MODIFIERS is set.
			return new DefaultTokenizerFactory.DefaultTokenizer(BuildPipeline(source, options, ModifierWords, ignoredWords));
		}
	}
}
