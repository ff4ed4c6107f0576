// Stands in for the Java class library of the conversion runtime (IKVM), backed by .NET:
// the java.lang members the converted code calls.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace java.lang
{
    public class Object
    {
        /// <summary>
        /// Gives only the runtime type's full name, while Java's Object.toString appends "@" and
        /// the hexadecimal hash code.
        /// </summary>
        public virtual string toString() => GetType().FullName;

        public override string ToString() => toString();

        public static string instancehelper_toString(object o) => o is Object j ? j.toString() : o.ToString();
    }

    public interface Comparable : global::System.IComparable
    {
        int compareTo(object o);
    }

    /// <summary>Java string methods, applied to .NET strings.</summary>
    public static class String
    {
        public static int instancehelper_length(string s) => s.Length;

        public static char instancehelper_charAt(string s, int index) => s[index];

        public static int instancehelper_indexOf(string s, int ch) => s.IndexOf((char)ch);

        public static int instancehelper_lastIndexOf(string s, int ch) => s.LastIndexOf((char)ch);

        public static string instancehelper_substring(string s, int begin) => s.Substring(begin);

        public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);

        public static string instancehelper_trim(string s)
        {
            int start = 0, end = s.Length;
            while (start < end && s[start] <= ' ') start++;
            while (end > start && s[end - 1] <= ' ') end--;
            return s.Substring(start, end - start);
        }

        /// <summary>
        /// Lowercases by invariant culture rules, while Java's no-argument toLowerCase uses the
        /// default locale.
        /// </summary>
        public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();

        public static bool instancehelper_equalsIgnoreCase(string s, string other)
        {
            if (other == null || other.Length != s.Length) return false;
            for (int i = 0; i < s.Length; i++)
            {
                char a = char.ToUpperInvariant(s[i]), b = char.ToUpperInvariant(other[i]);
                if (a != b && char.ToLowerInvariant(a) != char.ToLowerInvariant(b)) return false;
            }
            return true;
        }

        /// <summary>
        /// The pattern is compiled by .NET Regex, not by Java's regex engine, so any syntax the two
        /// read differently behaves as .NET does.
        /// </summary>
        public static string instancehelper_replaceAll(string s, string regex, string replacement) =>
            new Regex(regex).Replace(s, m => Expand(m, replacement));

        // Java replacement syntax: "\x" is a literal x, "$n" inserts group n.
        private static string Expand(Match m, string r)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < r.Length; i++)
            {
                char c = r[i];
                if (c == '\\')
                {
                    if (++i == r.Length) throw new IllegalArgumentException("character to be escaped is missing");
                    sb.Append(r[i]);
                }
                else if (c == '$')
                {
                    if (++i == r.Length) throw new IllegalArgumentException("Illegal group reference: group index is missing");
                    // A named reference such as "${name}" fails this check and throws, while
                    // Java's replaceAll accepts named groups.
                    if (r[i] < '0' || r[i] > '9') throw new IllegalArgumentException("Illegal group reference");
                    int g = r[i] - '0';
                    // A group number beyond the pattern's groups throws .NET's
                    // IndexOutOfRangeException here, while Java throws IndexOutOfBoundsException.
                    if (g >= m.Groups.Count) throw new global::System.IndexOutOfRangeException("No group " + g);
                    while (i + 1 < r.Length && r[i + 1] >= '0' && r[i + 1] <= '9' && g * 10 + (r[i + 1] - '0') < m.Groups.Count)
                        g = g * 10 + (r[++i] - '0');
                    sb.Append(m.Groups[g].Value);
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }
    }

    public sealed class StringBuffer : Object
    {
        private readonly StringBuilder text = new StringBuilder();

        public StringBuffer append(string s) { text.Append(s ?? "null"); return this; }

        public StringBuffer append(char c) { text.Append(c); return this; }

        public StringBuffer append(int i) { text.Append(i.ToString(CultureInfo.InvariantCulture)); return this; }

        public StringBuffer append(long l) { text.Append(l.ToString(CultureInfo.InvariantCulture)); return this; }

        public StringBuffer append(object o) =>
            append(o == null ? "null" : o is bool b ? (b ? "true" : "false") : Object.instancehelper_toString(o));

        public override string toString() => text.ToString();
    }

    /// <summary>A java.lang.CharSequence reference; the converted code only passes strings.</summary>
    public struct CharSequence
    {
        private string value;

        public static CharSequence Cast(object o) => new CharSequence { value = (string)o };

        public object ToObject() => value;

        public int length() => value.Length;

        public CharSequence subSequence(int start, int end) => Cast(value.Substring(start, end - start));
    }

    public static class Character
    {
        public static bool isUpperCase(char ch) => char.IsUpper(ch);
    }

    public static class Integer
    {
        public static int parseInt(string s)
        {
            if (s == null) throw new NumberFormatException("Cannot parse null string: null");
            bool negative = s.Length > 0 && s[0] == '-';
            int i = s.Length > 0 && (negative || s[0] == '+') ? 1 : 0;
            if (i == s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
            long value = 0;
            for (; i < s.Length; i++)
            {
                if (!char.IsDigit(s[i])) throw new NumberFormatException("For input string: \"" + s + "\"");
                value = value * 10 + (long)char.GetNumericValue(s[i]);
                if (value > (negative ? 2147483648L : int.MaxValue)) throw new NumberFormatException("For input string: \"" + s + "\"");
            }
            return (int)(negative ? -value : value);
        }
    }

    public static class System
    {
        public static java.io.PrintStream @out =
            new java.io.PrintStream(new java.io.FileOutputStream(global::System.Console.OpenStandardOutput()));

        public static void exit(int status)
        {
            @out.flush();
            global::System.Environment.Exit(status);
        }
    }

    public class Exception : global::System.Exception
    {
        private readonly string message;

        public Exception(string message) : base(message) { this.message = message; }

        public string getMessage() => message;
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(string message) : base(message) { }
    }
}
