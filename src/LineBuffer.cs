/*
 * Collects the text of one line through chained Append calls, each of which returns the same
 * buffer, and gives the text back through toString. IsEmpty and StartsWith inspect the text
 * collected so far.
 */
using java.lang;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Text of one normalised line as the token collector builds it.
    /// </summary>
    internal sealed class LineBuffer : Object
    {
        private readonly global::System.Text.StringBuilder _text = new global::System.Text.StringBuilder();

        public LineBuffer Append(char character)
        {
            _text.Append(character);
            return this;
        }

        public LineBuffer Append(string text)
        {
            _text.Append(text);
            return this;
        }

        /// <summary>
        /// A whole number is written without a fraction, so 10.0 gives "10".
        /// </summary>
        public LineBuffer AppendNumber(double value)
        {
            // A value passes only if it equals its own floor and is smaller in size than
            // long.MaxValue. 10.0 passes both tests and prints through the long cast as "10". 2.5
            // fails the floor test, and -1e20 or infinity fails the size test. NaN never equals
            // anything. Every failing value takes the invariant-culture path, so the decimal point
            // is "." on any machine.
            if (value == global::System.Math.Floor(value) && global::System.Math.Abs(value) < long.MaxValue)
            {
                _text.Append((long)value);
            }
            else
            {
                _text.Append(value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
            }
            return this;
        }

        public bool IsEmpty()
        {
            return _text.Length == 0;
        }

        public bool StartsWith(char character)
        {
            // The length check lets an empty buffer answer false instead of throwing on index 0.
            return _text.Length > 0 && _text[0] == character;
        }

        public override string toString()
        {
            return _text.ToString();
        }
    }
}
