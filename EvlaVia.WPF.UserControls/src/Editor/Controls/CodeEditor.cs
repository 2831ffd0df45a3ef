/*
 * The formula code editor: an AvalonEdit text editor that can offer a list of words for the one being
 * typed. ShowWordCompletion asks the caller's lookup for words starting with the text before the caret;
 * Enter, Tab or a double click puts the chosen word in its place, Escape closes the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;

namespace EvlaVia.WPF.UserControls.Editor.Controls
{
    public class CodeEditor : TextEditor
    {
        private readonly Popup completionPopup = new Popup { StaysOpen = false, Placement = PlacementMode.RelativePoint };
        private readonly ListBox completionList = new ListBox { MaxHeight = 200, MinWidth = 250 };

        public CodeEditor()
        {
            completionPopup.PlacementTarget = this;
            completionPopup.Child = completionList;
            completionList.PreviewKeyDown += CompletionList_PreviewKeyDown;
            completionList.MouseDoubleClick += (s, e) => InsertCompletion();
        }

        public void ShowWordCompletion(Func<string, IEnumerable<string>> lookup, string description)
        {
            int start = CaretIndex;
            while (start > 0 && (char.IsLetterOrDigit(Text[start - 1]) || Text[start - 1] == '.' || Text[start - 1] == '_'))
            {
                start--;
            }
            string prefix = Text.Substring(start, CaretIndex - start);

            List<string> words = (lookup(prefix) ?? Enumerable.Empty<string>()).ToList();
            if (words.Count == 0)
            {
                completionPopup.IsOpen = false;
                return;
            }

            completionList.ItemsSource = words;
            completionList.ToolTip = description;
            completionList.Tag = start;
            completionList.SelectedIndex = 0;
            var caret = GetRectFromCharacterIndex(CaretIndex);
            completionPopup.HorizontalOffset = caret.Left;
            completionPopup.VerticalOffset = caret.Bottom;
            completionPopup.IsOpen = true;
            completionList.Focus();
        }

        private void CompletionList_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Tab)
            {
                e.Handled = true;
                InsertCompletion();
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                completionPopup.IsOpen = false;
                Focus();
            }
        }

        private void InsertCompletion()
        {
            var word = completionList.SelectedItem as string;
            completionPopup.IsOpen = false;
            Focus();
            if (word == null)
            {
                return;
            }
            int start = (int)completionList.Tag;
            Select(start, CaretIndex - start);
            SelectedText = word;
            CaretIndex = start + word.Length;
        }
    }
}
