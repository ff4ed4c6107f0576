/*
 * Builds the parser for COBOL and ABAP sources. CobolLineFilter first drops lines that start with
 * '*'. CobolTokenizer then sets up its own Lexer instead of using DefaultTokenizer. Only
 * BuildListenerChain is applied, so none of the bracket, brace, modifier or ignore-word filters
 * from ParserFactoryBase are added.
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
	sealed internal class CobolAbapParserFactory : TokenizerFactoryBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CobolAbapParserFactory()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		sealed public override IStreamParser CreateParser(ILineHandler handler, Options options)
		{
			Assert.NotNull(options, "options");
			// The filter wraps the caller's handler, so the listener chain is built on top of it
			// and lines dropped by the filter never reach the chain.
			IValueWriter writer = BuildListenerChain(new CobolAbapParserFactory.CobolLineFilter(handler), options);
			return new CobolTokenizer(writer);
		}
		[SourceFile(null), InnerClass(null, Modifiers.Private|Modifiers.Static|Modifiers.Final)]
		 	sealed internal class CobolTokenizer : SourceTokenizer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CobolTokenizer(IValueWriter writer)
			: base(writer)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[Throws(new string[] {"java.io.IOException"})]
			public override int ParseReader(java.io.Reader reader)
			{
				Lexer lexer = new Lexer(reader);
				lexer.SetDefaultSyntax();
				// The default syntax is adjusted here: both C-style comment forms are turned off,
				// and '/' is made ordinary, so it is emitted as a single character token.
				lexer.SlashStarComments(false);
				lexer.SlashSlashComments(false);
				// A period counts as whitespace, so "MOVE A TO B." yields the same tokens as "MOVE
				// A TO B".
				lexer.WhitespaceChars('.', '.');
				lexer.ReturnComments(true);
				lexer.OrdinaryChar('/');
				return ProcessTokens(lexer);
			}
		}
		/// <summary>
		/// Passes on only the lines that do not start with '*'. Any other line is dropped whole.
		/// </summary>
		[SourceFile(null), InnerClass(null, Modifiers.Private|Modifiers.Static|Modifiers.Final)]
		 	sealed internal class CobolLineFilter : LineHandler
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public CobolLineFilter(ILineHandler handler)
			: base(handler)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			override public void FilterLine(int lineNumber, LineBuffer line)
			{
				Assert.NotNull(line, "line");
				// The check looks only at the first character, so a line with leading spaces
				// before its '*' is kept.
				if (!line.StartsWith('*'))
				{
					base.FilterLine(lineNumber, line);
				}
			}
		}
	}
}
