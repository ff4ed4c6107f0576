using au.com.rendaro.simian;
using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Drops every token while inside a marked block; only EmitComment updates the state with the
    /// comment text it sees.
    /// </summary>
    internal sealed class BlockMarkerListener : ListenerDecorator
    {
        private readonly BlockMarkerState _state;

        public BlockMarkerListener(IValueWriter decorated, BlockMarkers markers) : base(decorated)
        {
            _state = new BlockMarkerState(markers);
        }

        public override void StartLine(int lineNumber)
        {
            if (!_state.isInBlock())
            {
                base.StartLine(lineNumber);
            }
        }

        public override void EmitNumber(double value)
        {
            if (!_state.isInBlock())
            {
                base.EmitNumber(value);
            }
        }

        public override void EmitWord(string text, int kind)
        {
            if (!_state.isInBlock())
            {
                base.EmitWord(text, kind);
            }
        }

        public override void EmitLiteral(string text, char delimiter)
        {
            if (!_state.isInBlock())
            {
                base.EmitLiteral(text, delimiter);
            }
        }

        /// <summary>
        /// Comment text is passed to the state so it can detect a start or end marker.
        /// </summary>
        public override void EmitComment(string text)
        {
            if (!_state.isInBlock(CharSequence.Cast(text)))
            {
                base.EmitComment(text);
            }
        }

        public override void EmitCharacter(char character)
        {
            if (!_state.isInBlock())
            {
                base.EmitCharacter(character);
            }
        }

        public override void Flush()
        {
            if (!_state.isInBlock())
            {
                base.Flush();
            }
        }
    }
}
