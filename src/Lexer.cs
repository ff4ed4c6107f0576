using java.io;
using java.lang;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Splits a character stream into words, numbers, quoted literals, comments, ends of line and
    /// ordinary characters, driven by a per-character role table.
    /// </summary>
    internal sealed class Lexer : Object
    {
        private const int Whitespace = 1;

        private const int Number = 2;

        private const int Word = 4;

        private const int Quote = 8;

        private const int Comment = 16;

        private readonly Reader _reader;

        private readonly int[] _roles = new int[256];

        // Characters read ahead and given back, last in first out.
        private readonly int[] _pushedBack = new int[2];

        private int _pushedBackCount;

        private bool _slashStarComments;

        private bool _slashSlashComments;

        private bool _returnComments;

        private bool _eolIsSignificant;

        private int _lineNumber = 1;

        // The last character read, so that a line end just before the end of input opens no line.
        private int _previous = -1;

        public string StringValue;

        public double NumberValue;

        public Lexer(Reader reader)
        {
            _reader = reader;
        }

        /// <summary>
        /// Clears the table first, then: letters and 160-255 form words, control characters and
        /// space are whitespace, '/' starts a line comment, both quote characters delimit literals
        /// and numbers are parsed. Comment switches are left as they are.
        /// </summary>
        public void SetDefaultSyntax()
        {
            ResetSyntax();
            WordChars('a', 'z');
            WordChars('A', 'Z');
            WordChars(160, 255);
            WhitespaceChars(0, ' ');
            CommentChar('/');
            _roles['"'] = Quote;
            _roles['\''] = Quote;
            ParseNumbers(true);
        }

        public void ResetSyntax()
        {
            for (int i = 0; i < _roles.Length; i++)
            {
                _roles[i] = 0;
            }
        }

        /// <summary>
        /// Adds the word role; a digit keeps its number role as well.
        /// </summary>
        public void WordChars(int lo, int hi)
        {
            for (int c = lo; c <= hi; c++)
            {
                _roles[c] |= Word;
            }
        }

        /// <summary>
        /// Whitespace replaces every other role of the character.
        /// </summary>
        public void WhitespaceChars(int lo, int hi)
        {
            for (int c = lo; c <= hi; c++)
            {
                _roles[c] = Whitespace;
            }
        }

        public void OrdinaryChars(int lo, int hi)
        {
            for (int c = lo; c <= hi; c++)
            {
                _roles[c] = 0;
            }
        }

        public void OrdinaryChar(int c)
        {
            OrdinaryChars(c, c);
        }

        public void CommentChar(int c)
        {
            _roles[c] = Comment;
        }

        /// <summary>
        /// Gives the digits, '.' and '-' the number role, or takes it away from them.
        /// </summary>
        public void ParseNumbers(bool parse)
        {
            for (int c = '0'; c <= '9'; c++)
            {
                SetNumberRole(c, parse);
            }
            SetNumberRole('.', parse);
            SetNumberRole('-', parse);
        }

        public void SlashStarComments(bool flag)
        {
            _slashStarComments = flag;
        }

        public void SlashSlashComments(bool flag)
        {
            _slashSlashComments = flag;
        }

        public void ReturnComments(bool flag)
        {
            _returnComments = flag;
        }

        public void EolIsSignificant(bool flag)
        {
            _eolIsSignificant = flag;
        }

        /// <summary>
        /// The current line, from 1; at the end of input, the last line.
        /// </summary>
        public int LineNumber()
        {
            return _lineNumber;
        }

        /// <summary>
        /// Returns -1 at the end of input, -2 for a number, -3 for a word, -4 for comment text,
        /// '\n' for a significant end of line, the quote character for a literal, and otherwise
        /// the character itself.
        /// </summary>
        public int NextToken()
        {
            StringValue = null;
            for (;;)
            {
                int c = Read();
                if (c < 0)
                {
                    if (_previous == '\n' || _previous == '\r')
                    {
                        _lineNumber--;
                        _previous = -1;
                    }
                    return -1;
                }
                int role = RoleOf(c);
                // Only a whitespace '\r' or '\n' ends a line; "\r\n" counts once.
                if ((role & Whitespace) != 0)
                {
                    if (c == '\r' || c == '\n')
                    {
                        _lineNumber++;
                        if (c == '\r')
                        {
                            int next = Read();
                            if (next != '\n')
                            {
                                Unread(next);
                            }
                        }
                        if (_eolIsSignificant)
                        {
                            return '\n';
                        }
                    }
                    continue;
                }
                if ((role & Number) != 0)
                {
                    return LexNumber(c);
                }
                if ((role & Word) != 0)
                {
                    return LexWord(c);
                }
                if ((role & Quote) != 0)
                {
                    return LexQuoted(c);
                }
                // Slash comments are recognised by the character itself, so an ordinary '/' still
                // opens them; a '/' that opens neither may still be a comment character.
                if (c == '/' && (_slashStarComments || _slashSlashComments))
                {
                    int next = Read();
                    if (next == '*' && _slashStarComments)
                    {
                        if (KeepComment(ReadBlockComment()))
                        {
                            return -4;
                        }
                        continue;
                    }
                    if (next == '/' && _slashSlashComments)
                    {
                        if (KeepComment(ReadToLineEnd()))
                        {
                            return -4;
                        }
                        continue;
                    }
                    Unread(next);
                    if ((role & Comment) == 0)
                    {
                        return c;
                    }
                }
                if ((role & Comment) != 0)
                {
                    if (KeepComment(ReadToLineEnd()))
                    {
                        return -4;
                    }
                    continue;
                }
                return c;
            }
        }

        /// <summary>
        /// An optional '-', then digits with at most one '.'. Without any digit the leading '-' or
        /// '.' comes back as an ordinary character and what followed it is read again.
        /// </summary>
        private int LexNumber(int c)
        {
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            if (c == '-')
            {
                text.Append('-');
                c = Read();
            }
            bool seenDigit = false;
            bool seenDot = false;
            for (;;)
            {
                if (c >= '0' && c <= '9' && (RoleOf(c) & Number) != 0)
                {
                    seenDigit = true;
                }
                else if (c == '.' && !seenDot && (RoleOf(c) & Number) != 0)
                {
                    seenDot = true;
                }
                else
                {
                    break;
                }
                text.Append((char)c);
                c = Read();
            }
            Unread(c);
            if (!seenDigit)
            {
                if (text.Length == 2)
                {
                    Unread('.');
                }
                return text[0];
            }
            NumberValue = double.Parse(text.ToString(), global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
            return -2;
        }

        /// <summary>
        /// A word starts at a word character and runs on over word and number characters.
        /// </summary>
        private int LexWord(int c)
        {
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            do
            {
                text.Append((char)c);
                c = Read();
            }
            while ((RoleOf(c) & (Word | Number)) != 0);
            Unread(c);
            StringValue = text.ToString();
            return -3;
        }

        /// <summary>
        /// Reads up to the closing quote with backslash escapes resolved. An unclosed literal stops
        /// before the end of its line, and a backslash right before that end is dropped.
        /// </summary>
        private int LexQuoted(int quote)
        {
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            int c = Read();
            while (c >= 0 && c != quote && c != '\n' && c != '\r')
            {
                if (c == '\\')
                {
                    c = Read();
                    if (c < 0 || c == '\n' || c == '\r')
                    {
                        break;
                    }
                    if (c >= '0' && c <= '7')
                    {
                        // Up to three octal digits, the first of them at most '3'.
                        int value = c - '0';
                        int more = c <= '3' ? 2 : 1;
                        c = Read();
                        while (more-- > 0 && c >= '0' && c <= '7')
                        {
                            value = value * 8 + (c - '0');
                            c = Read();
                        }
                        text.Append((char)value);
                        continue;
                    }
                    switch (c)
                    {
                        case 'a':
                            c = 7;
                            break;
                        case 'b':
                            c = '\b';
                            break;
                        case 'f':
                            c = '\f';
                            break;
                        case 'n':
                            c = '\n';
                            break;
                        case 'r':
                            c = '\r';
                            break;
                        case 't':
                            c = '\t';
                            break;
                        case 'v':
                            c = '\v';
                            break;
                    }
                }
                text.Append((char)c);
                c = Read();
            }
            if (c != quote)
            {
                Unread(c);
            }
            StringValue = text.ToString();
            return quote;
        }

        /// <summary>
        /// Reads to the end of the line, leaving the line end to be read as the next token.
        /// </summary>
        private string ReadToLineEnd()
        {
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            int c = Read();
            while (c >= 0 && c != '\n' && c != '\r')
            {
                text.Append((char)c);
                c = Read();
            }
            Unread(c);
            return text.ToString();
        }

        /// <summary>
        /// Reads past the closing "*/" (or to the end of input), counting the lines it crosses.
        /// </summary>
        private string ReadBlockComment()
        {
            global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();
            int previous = -1;
            for (;;)
            {
                int c = Read();
                if (c < 0)
                {
                    break;
                }
                if (c == '*')
                {
                    int next = Read();
                    if (next == '/')
                    {
                        break;
                    }
                    Unread(next);
                }
                else if (c == '\r' || (c == '\n' && previous != '\r'))
                {
                    _lineNumber++;
                }
                text.Append((char)c);
                previous = c;
            }
            return text.ToString();
        }

        /// <summary>
        /// A comment is returned only when comments are returned and its trimmed text is not empty.
        /// </summary>
        private bool KeepComment(string text)
        {
            if (!_returnComments)
            {
                return false;
            }
            text = text.Trim();
            if (text.Length == 0)
            {
                return false;
            }
            StringValue = text;
            return true;
        }

        private void SetNumberRole(int c, bool parse)
        {
            if (parse)
            {
                _roles[c] |= Number;
            }
            else
            {
                _roles[c] &= ~Number;
            }
        }

        /// <summary>
        /// Characters past the table are word characters; the end of input has no role.
        /// </summary>
        private int RoleOf(int c)
        {
            if (c < 0)
            {
                return 0;
            }
            return c < _roles.Length ? _roles[c] : Word;
        }

        private int Read()
        {
            int c = _pushedBackCount > 0 ? _pushedBack[--_pushedBackCount] : _reader.read();
            if (c >= 0)
            {
                _previous = c;
            }
            return c;
        }

        private void Unread(int c)
        {
            _pushedBack[_pushedBackCount++] = c;
        }
    }
}
