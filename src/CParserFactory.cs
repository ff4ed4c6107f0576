/*
 * Builds the stream parser for C sources. The static constructor fills four word sets once.
 * CreateParser passes the modifier and ignored sets to the shared BuildPipeline, then wraps the
 * result in a KeywordClassifier that gets the type-name and keyword sets. The DefaultTokenizer it
 * returns feeds that classifier, which sits in front of the filters BuildPipeline stacked.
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
	sealed internal class CParserFactory : ParserFactoryBase
	{

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set ModifierWords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set IgnoredWords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set TypeNames;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set Keywords;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CParserFactory()
		{
		}

		static CParserFactory()
		{
			TypeNames = new java.util.HashSet(java.util.Arrays.asList(new string[] {"boolean", "byte", "char", "double", "float", "int", "long", "short", "void", "BOOL", "id"}));
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"auto", "const", "enum", "extern", "register", "static", "struct", "typedef", "union", "volatile", "@public", "@protected", "@private", "@synchronized"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"#include", "#import"}));
			Keywords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"for", "do", "while", "if", "else", "goto", "break", "continue", "switch", "return", "case"}));
			// These addAll calls make Keywords a superset, so every modifier, type name and
			// ignored word also counts as a keyword. They must run after the other three sets are
			// built, because addAll on an unassigned field would fail.
			Keywords.addAll(ModifierWords);
			Keywords.addAll(TypeNames);
			Keywords.addAll(IgnoredWords);
		}

		/// <summary>
		/// The body is empty on purpose. Calling a static method forces the static constructor to
		/// run first, so the word sets exist before any parser is built.
		/// </summary>
		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			// Modifier words are dropped only when IGNORE_MODIFIERS is set, while ignored words
			// such as "#include" are filtered out on every call.
			IValueWriter writer = BuildPipeline(handler, options, ModifierWords, IgnoredWords);
			return new DefaultTokenizerFactory.DefaultTokenizer(new KeywordClassifier(writer, TypeNames, Keywords));
		}
	}
}
