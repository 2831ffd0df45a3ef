// Stand-in for AvalonEdit's Caret (the package is not served here).
using System.Windows.Controls;

namespace ICSharpCode.AvalonEdit.Editing
{
    public class Caret
    {
        private readonly TextBox editor;

        internal Caret(TextBox editor)
        {
            this.editor = editor;
        }

        public int Offset
        {
            get => editor.CaretIndex;
            set => editor.CaretIndex = value;
        }

        public void BringCaretToView() => editor.ScrollToLine(editor.GetLineIndexFromCharacterIndex(editor.CaretIndex));

        public void Show() => editor.Focus();
    }
}
