using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// The values of the options given for one run, kept by option name.
    /// </summary>
    public sealed class Options : Object
    {
        private const int DefaultThreshold = 6;

        private readonly Map _values = new TreeMap();

        public Options()
        {
            setThreshold(DefaultThreshold);
        }

        public void setOption(Option option, bool value)
        {
            setOption(option, (object)value);
        }

        public void setOption(Option option, object value)
        {
            Assert.NotNull(option, "option");
            _values.put(option.getName(), value);
        }

        /// <summary>
        /// A boolean option counts only when it is true; any other option counts when it has a
        /// value.
        /// </summary>
        public bool hasOption(Option option)
        {
            object value = getOption(option);
            return value is bool ? (bool)value : value != null;
        }

        public object getOption(Option option)
        {
            Assert.NotNull(option, "option");
            return _values.get(option.getName());
        }

        public void setThreshold(int threshold)
        {
            setOption(Option.THRESHOLD, threshold);
        }

        public int getThreshold()
        {
            return (int)getOption(Option.THRESHOLD);
        }

        /// <summary>
        /// Every option that has a value, in name order.
        /// </summary>
        public Map getOptions()
        {
            return _values;
        }
    }
}
