namespace au.com.rendaro.simian
{
	/// <summary>
	/// Kind constants take the values 0 through 5 and are passed to EmitWord. Kind1 and Kind2 are
	/// derived from Kind0, so changing Kind0 shifts both of them.
	/// </summary>
	internal interface IValueWriter
	{
		public const int Kind0 = 0;

		public const int Kind1 = Kind0 + 1;

		public const int Kind2 = Kind1 + 1;

		public const int Kind3 = 3;

		public const int Kind4 = 4;

		public const int Kind5 = 5;

		void StartLine(int lineNumber);
		void EmitNumber(double value);
		void EmitWord(string text, int kind);
		void EmitLiteral(string text, char quote);
		void EmitComment(string text);
		void EmitCharacter(char value);
		void Flush();
	}
}
