namespace au.com.rendaro.simian
{
	/// <summary>
	/// Word kinds take the values 0 through 5 and are passed to EmitWord: a tokenizer sends every
	/// word unclassified, and a classifier tags it as a keyword, a type name or a variable name.
	/// Kind1 and VariableName are derived from UnclassifiedWord, so changing it shifts both.
	/// </summary>
	internal interface IValueWriter
	{
		public const int UnclassifiedWord = 0;

		public const int Kind1 = UnclassifiedWord + 1;

		public const int VariableName = Kind1 + 1;

		public const int Kind3 = 3;

		public const int TypeName = 4;

		public const int Keyword = 5;

		void StartLine(int lineNumber);
		void EmitNumber(double value);
		void EmitWord(string text, int kind);
		void EmitLiteral(string text, char quote);
		void EmitComment(string text);
		void EmitCharacter(char value);
		void Flush();
	}
}
