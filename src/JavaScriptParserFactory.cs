/*
 * Builds the stream parser for JavaScript sources by passing its modifier and ignored word sets to
 * the shared BuildPipeline and returning a DefaultTokenizer over the result. It adds no keyword
 * classifier. Words such as "function" and "var" count as modifiers and are dropped only when
 * IGNORE_MODIFIERS is set.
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
	sealed internal class JavaScriptParserFactory : ParserFactoryBase
	{

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set ModifierWords;

		[IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Private
		 | IKVM.Attributes.Modifiers.Final
		 | IKVM.Attributes.Modifiers.Static)]
		private static java.util.Set IgnoredWords;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal JavaScriptParserFactory()
		{
		}

		static JavaScriptParserFactory()
		{
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"abstract", "class", "const", "enum", "export", "extends", "final", "function", "implements", "interface", "native", "private", "protected", "static", "throws", "transient", "volatile", "var"}));
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"import", "package"}));
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			// "import" and "package" are removed on every call, since they make up the ignore set
			// that BuildPipeline always applies.
			return new DefaultTokenizerFactory.DefaultTokenizer(BuildPipeline(handler, options, ModifierWords, IgnoredWords));
		}
	}
}
