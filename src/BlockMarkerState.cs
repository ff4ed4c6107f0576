using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Tracks whether the texts seen so far are inside a marked block. The texts that start with
    /// the start and the end marker both count as inside.
    /// </summary>
    internal sealed class BlockMarkerState : Object
    {
        private readonly BlockMarkers _markers;

        private bool _inBlock;

        public BlockMarkerState(BlockMarkers markers)
        {
            Assert.NotNull(markers, "markers");
            _markers = markers;
        }

        public bool isInBlock()
        {
            return _inBlock;
        }

        public bool isInBlock(CharSequence text)
        {
            if (!_inBlock)
            {
                _inBlock = _markers.isStart(text);
                return _inBlock;
            }
            if (_markers.isEnd(text))
            {
                _inBlock = false;
            }
            return true;
        }
    }
}
