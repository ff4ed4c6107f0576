/*
 * Tokenizes Ruby-style source: underscores and equals signs stay inside words, a hash starts a
 * comment, C-style comments are off, and semicolon, dot and slash are standalone tokens.
 */
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
	internal sealed class RubyTokenizer : SourceTokenizer
	{
		public RubyTokenizer(IValueWriter writer) : base(writer)
		{
		}

		public override int ParseReader(Reader reader)
		{
			Lexer lexer = new Lexer(reader);
			lexer.SetDefaultSyntax();
			lexer.WordChars('_', '_');
			lexer.WordChars('=', '=');
			lexer.SlashStarComments(false);
			lexer.SlashSlashComments(false);
			lexer.CommentChar('#');
			lexer.OrdinaryChars(';', ';');
			lexer.OrdinaryChar('.');
			lexer.OrdinaryChar('/');
			return this.ProcessTokens(lexer);
		}
	}
}
