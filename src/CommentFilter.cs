using java.lang;
using java.util;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Keeps the text of comments out of the stream.
    /// </summary>
    internal sealed class CommentFilter : ListenerDecorator
    {
        public CommentFilter(IValueWriter decorated) : base(decorated)
        {
        }

        public override void EmitComment(string text)
        {
        }
    }
}
