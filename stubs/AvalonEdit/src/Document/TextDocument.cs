// Stand-in for AvalonEdit's TextDocument (the package is not served here): the text of one TextEditor,
// read and changed through offsets.
using System;
using ICSharpCode.AvalonEdit;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private readonly TextEditor editor;

        internal TextDocument(TextEditor editor)
        {
            this.editor = editor;
        }

        public string Text
        {
            get => editor.Text;
            set => editor.Text = value;
        }

        public int TextLength => editor.Text.Length;

        /// <summary>Line and column (both from 1) of an offset.</summary>
        public TextLocation GetLocation(int offset)
        {
            string text = editor.Text;
            offset = Math.Max(0, Math.Min(offset, text.Length));
            int line = 1, lineStart = 0;
            for (int i = 0; i < offset; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    lineStart = i + 1;
                }
            }
            return new TextLocation(line, offset - lineStart + 1);
        }

        public void Replace(int offset, int length, string text)
        {
            editor.Select(offset, length);
            editor.SelectedText = text ?? string.Empty;
        }

        /// <summary>Changes between BeginUpdate and EndUpdate undo as one.</summary>
        public void BeginUpdate() => editor.BeginChange();

        public void EndUpdate() => editor.EndChange();
    }
}
