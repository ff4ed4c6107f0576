/*
 * Keeps a span inside round brackets on one line by giving BalancedDelimiterListener '(' and ')'.
 */
using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    internal sealed class ParenthesesListener : BalancedDelimiterListener
    {
        public ParenthesesListener(IValueWriter decorated) : base('(', ')', decorated)
        {
        }
    }
}
