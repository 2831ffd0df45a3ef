// Stand-in for AvalonEdit's TextArea (the package is not served here): caret, selection and typed text of a TextEditor.
using System.Windows.Controls;
using System.Windows.Input;

namespace ICSharpCode.AvalonEdit.Editing
{
    public class TextArea
    {
        internal TextArea(TextEditor editor)
        {
            Editor = editor;
            Caret = new Caret(editor);
            // The text box marks typed text handled, so listen for handled events too.
            editor.AddHandler(TextCompositionManager.TextInputEvent, new TextCompositionEventHandler((s, e) => TextEntered?.Invoke(this, e)), true);
        }

        internal TextBox Editor { get; }

        public Caret Caret { get; }

        /// <summary>Raised after the user typed text.</summary>
        public event TextCompositionEventHandler TextEntered;

        public Selection Selection
        {
            get => new Selection(Editor.SelectionStart, Editor.SelectionStart + Editor.SelectionLength);
            set => Editor.Select(value.StartOffset, value.EndOffset - value.StartOffset);
        }

        public void ClearSelection() => Editor.Select(Editor.CaretIndex, 0);
    }
}
