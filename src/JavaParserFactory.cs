/*
 * Builds the stream parser for Java sources, and GroovyParserFactory inherits the same behaviour.
 * The static constructor fills four word sets. CreateParser sends the modifier and ignored words
 * to BuildPipeline, then wraps the result in a KeywordClassifier built from TypeNames and
 * Keywords. That classifier is what the returned DefaultTokenizer writes to.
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
	internal class JavaParserFactory : ParserFactoryBase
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
		internal JavaParserFactory()
		{
		}

		static JavaParserFactory()
		{
			// This set is kept apart from Keywords: the constructor merges the modifier and
			// ignored words into Keywords but never the type names. So "int" is only in TypeNames,
			// while "public" is in both ModifierWords and Keywords.
			TypeNames = new java.util.HashSet(java.util.Arrays.asList(new string[] {"boolean", "byte", "char", "double", "float", "int", "long", "short", "void"}));
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"abstract", "class", "extends", "final", "implements", "interface", "native", "private", "protected", "public", "static", "synchronized", "throws", "transient", "volatile"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"assert", "import", "package"}));
			Keywords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"for", "do", "while", "if", "else", "goto", "break", "continue", "switch", "return", "case", "new", "try", "catch", "finally", "throw", "instanceof"}));
			// These merges must follow the construction of ModifierWords and IgnoredWords, because
			// they read those fields.
			Keywords.addAll(ModifierWords);
			Keywords.addAll(IgnoredWords);
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			IValueWriter writer = BuildPipeline(handler, options, ModifierWords, IgnoredWords);
			// The classifier is the outermost writer, so it sees each word before any
			// BuildPipeline filter runs.
			return new DefaultTokenizerFactory.DefaultTokenizer(new KeywordClassifier(writer, TypeNames, Keywords));
		}
	}
}
