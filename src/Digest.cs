namespace au.com.rendaro.simian
{
    /// <summary>
    /// 64-bit digests of lines and of runs of lines. Combine is order-sensitive, so the same run
    /// of lines gets the same digest wherever it stands and different runs almost never share one.
    /// </summary>
    internal static class Digest
    {
        private const ulong Prime = 0x100000001B3UL;

        private const ulong Offset = 0xCBF29CE484222325UL;

        public static long Of(string text)
        {
            Assert.NotNull(text, "text");
            ulong hash = Offset;
            for (int index = 0; index < text.Length; index++)
            {
                hash = (hash ^ text[index]) * Prime;
            }
            return (long)Mix(hash);
        }

        public static long Combine(long top, long bottom)
        {
            return (long)Mix(Mix((ulong)top) * Prime + (ulong)bottom);
        }

        /// <summary>
        /// Spreads every input bit over the whole value (the splitmix64 finaliser).
        /// </summary>
        private static ulong Mix(ulong value)
        {
            value = (value ^ (value >> 30)) * 0xBF58476D1CE4E5B9UL;
            value = (value ^ (value >> 27)) * 0x94D049BB133111EBUL;
            return value ^ (value >> 31);
        }
    }
}
