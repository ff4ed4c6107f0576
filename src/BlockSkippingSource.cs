using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Drops each line from one that starts with the start marker through one that starts with
    /// the end marker.
    /// </summary>
    internal sealed class BlockSkippingSource : LineHandler
    {
        private readonly BlockMarkerState _state;

        public BlockSkippingSource(ILineHandler handler, BlockMarkers markers) : base(handler)
        {
            _state = new BlockMarkerState(markers);
        }

        public override void FilterLine(int lineNumber, LineBuffer line)
        {
            Assert.NotNull(line, "line");
            if (!_state.isInBlock(CharSequence.Cast(line.toString())))
            {
                base.FilterLine(lineNumber, line);
            }
        }
    }
}
