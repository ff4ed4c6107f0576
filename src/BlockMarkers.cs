/*
 * Holds a pair of start and end marker strings and tests, ignoring case, whether a text begins
 * with either one. Parse builds a pair from text of the form "start:end". It splits at the first
 * colon, trims both halves and requires each to be non-empty.
 */
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    public sealed class BlockMarkers : Object
    {
        private readonly string _start;

        private readonly string _end;

        public BlockMarkers(string start, string end)
        {
            Assert.NotNull(start, "start");
            Assert.NotNull(end, "end");
            _start = start;
            _end = end;
        }

        private bool StartsWithIgnoreCase(CharSequence text, string marker)
        {
            // A text shorter than the marker can't start with it, and this check also keeps
            // subSequence from being asked for more characters than exist. Otherwise only the
            // leading marker-length characters are compared.
            if (text.length() < String.instancehelper_length(marker))
            {
                return false;
            }
            object prefix = text.subSequence(0, String.instancehelper_length(marker)).ToObject();
            return String.instancehelper_equalsIgnoreCase(Object.instancehelper_toString(prefix), marker);
        }

        public bool isStart(CharSequence cs)
        {
            Assert.NotNull(cs.ToObject(), "text");
            return StartsWithIgnoreCase(cs, _start);
        }

        public bool isEnd(CharSequence cs)
        {
            Assert.NotNull(cs.ToObject(), "text");
            return StartsWithIgnoreCase(cs, _end);
        }

        public override string toString()
        {
            // Formats the pair as start:end, the layout Parse reads.
            return new StringBuffer().append(_start).append(":").append(_end).toString();
        }

        internal static BlockMarkers Parse(string text)
        {
            Assert.NotNull(text, "s");
            // The colon may not be the first character: ":end" gives index 0 and text with no
            // colon gives -1, and both fail the check. Only the first colon splits, so "a:b:c"
            // gives start "a" and end "b:c".
            int separator = String.instancehelper_indexOf(text, ':');
            Assert.IsTrue(separator > 0, "invalid block markers");
            string start = String.instancehelper_trim(String.instancehelper_substring(text, 0, separator));
            string end = String.instancehelper_trim(String.instancehelper_substring(text, separator + 1));
            Assert.IsTrue(String.instancehelper_length(start) > 0, "invalid block markers");
            Assert.IsTrue(String.instancehelper_length(end) > 0, "invalid block markers");
            return new BlockMarkers(start, end);
        }
    }
}
