/*
 * Precondition checks that raise IllegalStateException, for callers that must stop on a null
 * argument or a false condition.
 */
using java.lang;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Checks that fail by throwing IllegalStateException with the given message.
    /// </summary>
    internal static class Assert
    {
        public static void NotNull(object value, string name)
        {
            if (value == null)
            {
                // The message is the name followed by " can't be null", e.g. "markers can't be
                // null".
                Fail(new StringBuffer().append(name).append(" can't be null").toString());
            }
        }

        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
            {
                Fail(message);
            }
        }

        public static void Fail(string message)
        {
            throw new IllegalStateException(message);
        }
    }
}
