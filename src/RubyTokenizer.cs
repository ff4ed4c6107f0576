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

		/// <summary>
		/// Configures the lexer before tokenizing. Slash-star and slash-slash comments are turned
		/// off, and one character marks a line comment instead.
		/// </summary>
		public override int ParseReader(Reader reader)
		{
			Lexer lexer = new Lexer(reader);
			lexer.SetDefaultSyntax();
			lexer.WordChars(95, 95);
			lexer.WordChars(61, 61);
			lexer.SlashStarComments(false);
			lexer.SlashSlashComments(false);
			lexer.CommentChar(35);
			lexer.OrdinaryChars(59, 59);
			lexer.OrdinaryChar(46);
			lexer.OrdinaryChar(47);
			return this.ProcessTokens(lexer);
		}
	}
}
