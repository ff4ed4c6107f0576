/*
 * Reuses the Java parser unchanged, since no member is overridden and CreateParser and the word
 * sets come from JavaParserFactory.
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
	[IKVM.Attributes.ModifiersAttribute(Modifiers.Super)]
	[SourceFile(null)]
	sealed internal class GroovyParserFactory : JavaParserFactory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GroovyParserFactory()
		{
		}

		[IKVM.Attributes.HideFromJava]
		static GroovyParserFactory()
		{
			// This makes sure the base class word sets are built before any Groovy instance
			// exists.
			JavaParserFactory.EnsureInitialized();
		}

		[SpecialName]
		public static void EnsureGroovyInitialized()
		{
		}
	}
}
