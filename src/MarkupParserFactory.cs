/*
 * Builds the parser shared by XML, HTML, JSP, ASP and plain text. It can skip blocks of lines, and
 * it tokenizes with a custom Lexer setup. No ParserFactoryBase filters are applied. Words go
 * straight to a TokenCollector over the chosen line source.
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
			// The value stored under IGNORE_BLOCKS is cast to BlockMarkers. If the option holds
			// any other type, the cast throws.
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
				lexer.ResetSyntax();
				// After ResetSyntax clears all character classes, only ASCII letters and digits
				// form words.
				lexer.WordChars('a', 'z');
				lexer.WordChars('A', 'Z');
				lexer.WordChars('0', '9');
				lexer.ReturnComments(true);
				// This makes every character up to and including space into whitespace, along with
				// the listed punctuation, so these characters never produce tokens. Characters
				// such as '<', '>', '=' and '/' are left unclassified and are emitted one at a
				// time.
				lexer.WhitespaceChars('\0', ' ');
				lexer.WhitespaceChars('!', '!');
				lexer.WhitespaceChars('"', '"');
				lexer.WhitespaceChars('\'', '\'');
				lexer.WhitespaceChars('.', '.');
				lexer.WhitespaceChars(':', ';');
				lexer.WhitespaceChars('?', '?');
				lexer.WhitespaceChars(',', ',');
				return ProcessTokens(lexer);
			}
		}
	}
}
