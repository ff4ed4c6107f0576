/*
 * Builds the stream parser for Visual Basic sources. Region handling works as in the C# factory,
 * chosen by IGNORE_REGIONS. After BuildPipeline, three more writers are stacked. A ModifierFilter
 * always removes the noise words. KeywordTagger tags each word as a type name, keyword or variable
 * name, and QuotedStringHandler drops literals that are not double-quoted. All word lookups are
 * exact and case-sensitive against static sets that the static constructor fills once.
 */
using System;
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
	sealed internal class VisualBasicParserFactory : ParserFactoryBase
	{

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set Keywords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set TypeNames;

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

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set NoiseWords;

		private const string RegionStart = "#Region";

		private const string RegionEnd = "#End";

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal VisualBasicParserFactory()
		{
		}

		static VisualBasicParserFactory()
		{
			RegionMarkers = new BlockMarkers(RegionStart, RegionEnd);
			TypeNames = new java.util.HashSet(java.util.Arrays.asList(new string[] {"Boolean", "Byte", "Char", "Date", "Decimal", "Double", "Integer", "Long", "Object", "Short", "Single", "String"}));
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"Ansi", "Alias", "Auto", "ByRef", "ByVal", "Class", "Const", "Delegate", "Default", "Dim", "Enum", "Event", "Friend", "Function", "Handles", "Inherits", "Interface", "Implements", "Let", "Lib", "Module", "MustInherit", "MustOverride", "NotInheritable", "NotOverridable", "Optional", "Overloads", "Overridable", "Overrides", "ParamArray", "Preserve", "Private", "Property", "Protected", "Public", "ReadOnly", "ReDim", "Shadows", "Shared", "Static", "Structure", "Sub", "SyncLock", "Unicode", "Variant", "WithEvents", "WriteOnly"}));
			Keywords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"AddHandler", "AddressOf", "And", "AndAlso", "As", "Call", "Case", "Catch", "DirectCast", "Do", "Each", "Else", "ElseIf", "Erase", "Error", "Exit", "Finally", "For", "Get", "GetType", "GoSub", "GoTo", "If", "In", "Is", "Like", "Loop", "Mod", "New", "Next", "Not", "Or", "OrElse", "RaiseEvent", "RemoveHandler", "Resume", "Return", "Select", "Set", "Step", "Stop", "Throw", "To", "Try", "TypeOf", "Until", "While", "When", "With", "Xor"}));
			NoiseWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"End", "Then"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"Assembly", "Declare", "Imports", "Namespace", "On", "Option", "REM"}));
			// This copy must be complete before it is merged into Keywords below, so the region
			// marker words count as keywords whichever way regions are handled.
			IgnoredWordsWithRegions = new java.util.HashSet();
			IgnoredWordsWithRegions.addAll(IgnoredWords);
			IgnoredWordsWithRegions.add(RegionStart);
			IgnoredWordsWithRegions.add(RegionEnd);
			// Keywords ends up holding the flow words plus every modifier, noise word, ignored
			// word and region marker, but no type names. For example, "Dim" and "End" are tagged
			// as keywords while "Integer" is not.
			Keywords.addAll(ModifierWords);
			Keywords.addAll(NoiseWords);
			Keywords.addAll(IgnoredWordsWithRegions);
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
			// By default the region marker words are only removed as ignored words. With
			// IGNORE_REGIONS, lines go through a BlockSkippingSource bounded by "#Region" and
			// "#End", and the plain ignore set is used.
			java.util.Set ignoredWords = IgnoredWordsWithRegions;
			if (options.hasOption(Option.IGNORE_REGIONS))
			{
				source = new BlockSkippingSource(handler, RegionMarkers);
				ignoredWords = IgnoredWords;
			}
			IValueWriter pipeline = BuildPipeline(source, options, ModifierWords, ignoredWords);
			// "End" and "Then" are filtered through a ModifierFilter on every call, while the
			// modifier words inside the pipeline are dropped only with IGNORE_MODIFIERS.
			ModifierFilter noiseFilter = new ModifierFilter(NoiseWords, pipeline);
			VisualBasicParserFactory.KeywordTagger tagger = new VisualBasicParserFactory.KeywordTagger(this, noiseFilter);
			// The writers run outermost first: quoted-string handling, then tagging, then the
			// noise-word filter, then the BuildPipeline stack.
			VisualBasicParserFactory.QuotedStringHandler quotedStrings = new VisualBasicParserFactory.QuotedStringHandler(tagger);
			return new DefaultTokenizerFactory.DefaultTokenizer(quotedStrings);
		}
		[SourceFile(null), InnerClass(null, Modifiers.Private|Modifiers.Static|Modifiers.Final)]
					sealed internal class QuotedStringHandler : ListenerDecorator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public QuotedStringHandler(IValueWriter writer)
			: base(writer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			override public void EmitLiteral(string text, char quote)
			{
				// Only double-quoted literals are passed on. A literal whose quote is '\'' is
				// dropped whole and never reaches the tagger.
				if (quote == '"')
				{
					base.EmitLiteral(text, quote);
				}
			}
		}

		[SourceFile(null)]
		[InnerClass(null, IKVM.Attributes.Modifiers.Private
		                  | IKVM.Attributes.Modifiers.Final)]
		sealed internal class KeywordTagger : ListenerDecorator
		{

			[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
			 | IKVM.Attributes.Modifiers.Final)]
			private au.com.rendaro.simian.VisualBasicParserFactory owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public KeywordTagger(VisualBasicParserFactory factory, IValueWriter writer)
			: base(writer)
			{
				owner = factory;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			override public void EmitWord(string name, int kind)
			{
				Assert.NotNull(name, "name");
				// Type names are checked before keywords, so a word found in both sets would be
				// tagged as a type name.
				if (VisualBasicParserFactory.GetTypeNames().contains(name))
				{
					base.EmitWord(name, IValueWriter.TypeName);
				}
				else
				{
					if (VisualBasicParserFactory.GetAllKeywords().contains(name))
					{
						base.EmitWord(name, IValueWriter.Keyword);
					}
					else
					{
						// Any word in neither set becomes a variable name, and this includes
						// differently cased keywords such as "dim" or "integer", because the set
						// lookups are case-sensitive.
						base.EmitWord(name, IValueWriter.VariableName);
					}
				}
			}
		}

		/// <summary>
		/// These return the shared static sets themselves, so anything that changes them would
		/// change tagging for every parser.
		/// </summary>
		internal static java.util.Set GetTypeNames()
		{
			return TypeNames;
		}

		internal static java.util.Set GetAllKeywords()
		{
			return Keywords;
		}
	}
}
