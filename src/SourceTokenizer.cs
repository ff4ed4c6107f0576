/*
 * Turns a Lexer's token stream into calls on the wrapped writer, one line at a time. Subclasses
 * set up a Lexer in ParseReader and hand it to ProcessTokens. That method maps each token kind to
 * an Emit call and brackets every line with StartLine and Flush.
 */
using System.Runtime.CompilerServices;
using au.com.rendaro.simian;

namespace au.com.rendaro.simian
{
	using Modifiers = IKVM.Attributes.Modifiers;
	using HideFromReflection = IKVM.Attributes.HideFromReflectionAttribute;
	using InnerClass = IKVM.Attributes.InnerClassAttribute;
	using Implements = IKVM.Attributes.ImplementsAttribute;
	using Throws = IKVM.Attributes.ThrowsAttribute;
	using SourceFileAttribute = IKVM.Attributes.SourceFileAttribute;
	[SourceFile(null)]
	[Implements(new string[] {"au.com.rendaro.simian.IStreamParser"})]
	abstract internal class SourceTokenizer : ListenerDecorator, IStreamParser
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SourceTokenizer(IValueWriter writer)
		: base(writer)
		{
		}

		[HideFromReflection]
		abstract public int ParseReader(java.io.Reader reader);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] {"java.io.IOException"})]
		public int ProcessTokens(Lexer lexer)
		{
			Assert.NotNull(lexer, "tokenizer");
			// The '\n' case below needs end-of-line tokens, which this call asks the lexer to
			// return. Without them, a whole input would be treated as a single line.
			lexer.EolIsSignificant(true);
			StartLine(lexer.LineNumber());
			for (;;)
			{
				int token;
				// A token value of -1 ends the loop. In the switch, -4, -3 and -2 mark a comment,
				// a word and a number, and any other value is the character itself.
				if ((token = lexer.NextToken()) != -1)
				{
					switch (token)
					{
						case -4:
							EmitComment(lexer.StringValue);
							continue;
						case -3:
							EmitWord(lexer.StringValue, IValueWriter.UnclassifiedWord);
							continue;
						case -2:
							EmitNumber(lexer.NumberValue);
							continue;
						// Each newline flushes the finished line before the next one starts,
						// numbered from the lexer's current line count.
						case '\n':
							Flush();
							StartLine(lexer.LineNumber());
							continue;
						// For quoted text, the quote character is passed along, so writers can
						// tell "..." literals from '...' literals.
						case '"':
						case '\'':
							EmitLiteral(lexer.StringValue, (char)token);
							continue;
						default:
							EmitCharacter((char)token);
							continue;
					}
				}
				break;
			}
			// The final flush sends the last line when the input does not end in a newline, and it
			// also covers empty input right after the first StartLine.
			Flush();
			return lexer.LineNumber();
		}
	}
}
