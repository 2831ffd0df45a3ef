// Stand-in for AvalonEdit's Selection (the package is not served here): a range between two offsets.
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Editing
{
    public class Selection : ISegment
    {
        internal Selection(int startOffset, int endOffset)
        {
            StartOffset = startOffset < endOffset ? startOffset : endOffset;
            EndOffset = startOffset < endOffset ? endOffset : startOffset;
        }

        internal int StartOffset { get; }

        public int EndOffset { get; }

        public int Offset => StartOffset;

        public int Length => EndOffset - StartOffset;

        /// <summary>The range the selection covers (null when nothing is selected).</summary>
        public ISegment SurroundingSegment => Length > 0 ? this : null;

        public static Selection Create(TextArea textArea, int startOffset, int endOffset) => new Selection(startOffset, endOffset);
    }
}
