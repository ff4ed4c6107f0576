/*
 * Provides the filter stack that most language factories share. BuildPipeline starts from the base
 * listener chain and adds optional wrappers, each around the previous one, depending on the
 * options. The ignore-word filter is created last, so it is the outermost writer. It sees each
 * token first and removes ignored words before the other filters run.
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
	abstract internal class ParserFactoryBase : TokenizerFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ParserFactoryBase()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal IValueWriter BuildPipeline(ILineHandler handler, Options options, java.util.Set modifierWords, java.util.Set ignoredWords)
		{
			Assert.NotNull(options, "options");
			// The base chain is built first, and every later wrapper decorates the writer returned
			// by the step before it.
			IValueWriter writer = BuildListenerChain(handler, options);
			if (options.hasOption(Option.BALANCE_SQUARE_BRACKETS))
			{
				writer = new BalancedDelimiterListener('[', ']', writer);
			}
			if (options.hasOption(Option.IGNORE_CURLY_BRACES))
			{
				writer = new CurlyBraceFilter(writer);
			}
			if (options.hasOption(Option.IGNORE_MODIFIERS))
			{
				writer = new ModifierFilter(modifierWords, writer);
			}
			// This filter is added whatever the options are, so ignored words are always dropped.
			return new IgnoreSetFilter(writer, ignoredWords);
		}
	}
}
