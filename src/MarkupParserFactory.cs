using System.Runtime.CompilerServices;
using au.com.rendaro.simian;

namespace au.com.rendaro.simian
{
	using Option = au.com.rendaro.simian.Option;
	using Modifiers = IKVM.Attributes.Modifiers;
	using HideFromReflection = IKVM.Attributes.HideFromReflectionAttribute;
	using InnerClass = IKVM.Attributes.InnerClassAttribute;
	using Throws = IKVM.Attributes.ThrowsAttribute;
	using SourceFile = IKVM.Attributes.SourceFileAttribute;
	/// <summary>
	/// Markup languages use a plain token collector without the listener chain or word filters.
	/// </summary>
	[SourceFile(null)]
	sealed internal class MarkupParserFactory : TokenizerFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MarkupParserFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			ILineHandler source = handler;
			// The IGNORE_BLOCKS option value must be a BlockMarkers instance, or the cast throws.
			// `options` is not null-checked before this call.
			if (options.hasOption(Option.IGNORE_BLOCKS))
			{
				source = new BlockSkippingSource(handler, (BlockMarkers) options.getOption(Option.IGNORE_BLOCKS));
			}
			return new MarkupTokenizer(new TokenCollector(source));
		}
		[SourceFile(null), InnerClass(null, Modifiers.Private|Modifiers.Static|Modifiers.Final)]
		 	sealed internal class MarkupTokenizer : SourceTokenizer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MarkupTokenizer(IValueWriter writer)
			: base(writer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[Throws(new string[] {"java.io.IOException"})]
			public override int ParseReader(java.io.Reader reader)
			{
				Lexer lexer = new Lexer(reader);
				lexer.D();
				lexer.D(97, 122);
				lexer.D(65, 90);
				lexer.D(48, 57);
				lexer.B(true);
				lexer.C('\0', ' ');
				lexer.C('!', '!');
				lexer.C('"', '"');
				lexer.C('\'', '\'');
				lexer.C('.', '.');
				lexer.C(':', ';');
				lexer.C('?', '?');
				lexer.C(',', ',');
				return ProcessTokens(lexer);
			}
		}
	}
}
