/*
 * Builds the stream parser for C++ sources by running the C++ modifier and ignored word sets
 * through the shared BuildPipeline. Unlike the C and Java factories, it wraps no KeywordClassifier
 * around the pipeline. The static constructor fills both sets once, before any parser is created.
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
	sealed internal class CppParserFactory : ParserFactoryBase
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
		internal CppParserFactory()
		{
		}

		static CppParserFactory()
		{
			ModifierWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"auto", "class", "const", "enum", "explicit", "export", "extern", "friend", "inline", "mutable", "private", "protected", "public", "register", "static", "struct", "typedef", "union", "virtual", "volatile"}));
			// Words in this set are removed on every call, whatever the options, while the
			// modifier words above are removed only with IGNORE_MODIFIERS.
			IgnoredWords = new java.util.HashSet(java.util.Arrays.asList(new string[] {"#include", "namespace", "using"}));
		}

		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			// BuildPipeline checks options for null, so a null options argument fails there.
			return new DefaultTokenizerFactory.DefaultTokenizer(BuildPipeline(handler, options, ModifierWords, IgnoredWords));
		}
	}
}
