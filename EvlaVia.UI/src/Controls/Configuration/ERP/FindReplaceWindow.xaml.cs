/*
 * Runs find, find next, replace and replace all over formula editor tabs supplied by a host,
 * covering either the selected tab or every tab. Each button handler first builds an AvalonEdit
 * search strategy from the pattern box and the option checkboxes, and stops if none comes back.
 * Find Next and Replace start from the caret in the selected tab, move on through the other tabs,
 * then wrap to the top of the starting tab. Find All and Replace All scan each document in scope
 * from offset zero. The host owns the tabs and the selection, displays collected results and is
 * told after text has been edited.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Search;
using EvlaVia.WPF.UserControls.Editor.Controls;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Non-modal Find and Replace over the open formula editor tabs.
    /// </summary>
    public partial class FindReplaceWindow : Window
    {
        /// <summary>
        /// Supplies the tab list, the selected tab and tab names, and receives result lists and
        /// change notifications; the window keeps no search state of its own beyond its controls.
        /// </summary>
        private readonly IFormulaTabsHost host;

        public FindReplaceWindow(IFormulaTabsHost host)
        {
            InitializeComponent();
            this.host = host;
        }

        #region Chrome

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearch.Focus();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion

        #region Search button handlers

        // Editing the pattern invalidates the previous search's status message.
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This handler can run while InitializeComponent is still loading the XAML, before
            // lblStatus has been assigned, so the field is checked first.
            if (lblStatus != null)
            {
                lblStatus.Text = string.Empty;
            }
        }

        private void chkRegex_Checked(object sender, RoutedEventArgs e)
        {
            // Wildcards and regular expressions are mutually exclusive.
            chkWildcards.IsChecked = false;
        }

        private void chkWildcards_Checked(object sender, RoutedEventArgs e)
        {
            // Setting IsChecked to false raises Unchecked rather than Checked, so the two handlers
            // cannot keep triggering each other.
            chkRegex.IsChecked = false;
        }

        private void btnFindNext_Click(object sender, RoutedEventArgs e)
        {
            // A null strategy means the pattern was empty or invalid; CreateStrategy has already
            // written the reason to lblStatus.
            ISearchStrategy strategy = CreateStrategy();
            if (strategy == null)
            {
                return;
            }

            FindNext(strategy);
        }

        /// <summary>
        /// Collects every match without moving focus or tabs, then hands them to the host to
        /// show as search results.
        /// </summary>
        private void btnFindAll_Click(object sender, RoutedEventArgs e)
        {
            ISearchStrategy strategy = CreateStrategy();
            if (strategy == null)
            {
                return;
            }

            // Results are gathered in tab order and, within a tab, in document order.
            List<SearchResult> results = new List<SearchResult>();
            foreach (TabItem tabItem in GetTabsInScope())
            {
                CodeEditor editor = GetEditor(tabItem);
                if (editor == null)
                {
                    continue;
                }

                ICSharpCode.AvalonEdit.Document.TextDocument document = editor.Document;
                foreach (ISearchResult match in strategy.FindAll(document, 0, document.TextLength))
                {
                    ICSharpCode.AvalonEdit.Document.TextLocation location = document.GetLocation(match.Offset);
                    results.Add(new SearchResult
                    {
                        Offset = match.Offset,
                        EndOffset = match.EndOffset,
                        TabItem = tabItem,
                        TabName = host.GetTabName(tabItem),
                        LineNo = location.Line,
                        ColumnNo = location.Column
                    });
                }
            }

            host.ShowSearchResults(results);
            lblStatus.Text = results.Count == 0
                ? "cannot find " + txtSearch.Text
                : string.Format("{0} occurrence(s) found.", results.Count);
        }

        /// <summary>
        /// Replaces the current selection when it is itself a match, then advances to the next.
        /// </summary>
        private void btnReplace_Click(object sender, RoutedEventArgs e)
        {
            ISearchStrategy strategy = CreateStrategy();
            if (strategy == null)
            {
                return;
            }

            CodeEditor editor = GetEditor(host.SelectedTab);
            if (editor == null)
            {
                lblStatus.Text = "No tab is open.";
                return;
            }

            TextArea textArea = editor.TextArea;
            // An empty selection yields no surrounding segment, which skips straight to the
            // FindNext call below.
            ICSharpCode.AvalonEdit.Document.ISegment selection = textArea.Selection.SurroundingSegment;
            if (selection != null && selection.Length > 0)
            {
                // The search is limited to the selected range, and the match must cover that whole
                // range. For example, if "foobar" is selected (offset 10, length 6) while
                // searching "foo", the match has length 3, so nothing is replaced and the search
                // simply moves on.
                ISearchResult match = strategy.FindNext(editor.Document, selection.Offset, selection.Length);
                if (match != null && match.Offset == selection.Offset && match.Length == selection.Length)
                {
                    string replacement = GetReplacement(match);
                    editor.Document.Replace(match.Offset, match.Length, replacement);
                    // Puts the caret after the inserted text so the following FindNext starts
                    // beyond it. Without this, replacing "a" with "aa" would find its own output
                    // again.
                    textArea.Caret.Offset = match.Offset + replacement.Length;
                    host.NotifyDocumentChanged();
                }
            }

            // This runs whether or not a replacement happened, so the first click on an unselected
            // match only selects it and the second click replaces it.
            FindNext(strategy);
        }

        private void btnReplaceAll_Click(object sender, RoutedEventArgs e)
        {
            ISearchStrategy strategy = CreateStrategy();
            if (strategy == null)
            {
                return;
            }

            // Collect every match first, then get confirmation in a single prompt, then replace
            // from the end of each document so offsets stay valid.
            List<KeyValuePair<TabItem, List<ISearchResult>>> plan = new List<KeyValuePair<TabItem, List<ISearchResult>>>();
            // Sums matches across all tabs for the prompt; plan holds only tabs that have at least
            // one match.
            int total = 0;
            foreach (TabItem tabItem in GetTabsInScope())
            {
                CodeEditor editor = GetEditor(tabItem);
                if (editor == null)
                {
                    continue;
                }

                ICSharpCode.AvalonEdit.Document.TextDocument document = editor.Document;
                // ToList captures every match before any edit, so all offsets refer to the
                // unedited text.
                List<ISearchResult> matches = strategy.FindAll(document, 0, document.TextLength).ToList();
                if (matches.Count > 0)
                {
                    plan.Add(new KeyValuePair<TabItem, List<ISearchResult>>(tabItem, matches));
                    total += matches.Count;
                }
            }

            if (total == 0)
            {
                lblStatus.Text = "cannot find " + txtSearch.Text;
                return;
            }

            string tabNames = string.Join(", ",
                plan.Select(entry => host.GetTabName(entry.Key)));
            // One confirmation covers every tab in plan; declining leaves every document
            // unchanged.
            MessageBoxResult result = EvlaViaMessageBox.Show(
                string.Format(
                    "Replace {0} occurrence(s) of \"{1}\" with \"{2}\"?",
                    total,
                    txtSearch.Text,
                    txtReplace.Text)
                + Environment.NewLine + Environment.NewLine
                + "Tabs: " + tabNames,
                "Replace All",
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            foreach (KeyValuePair<TabItem, List<ISearchResult>> entry in plan)
            {
                ICSharpCode.AvalonEdit.Document.TextDocument document = GetEditor(entry.Key).Document;
                // Defers the document's change notifications until EndUpdate; the finally block
                // ensures EndUpdate runs even if a replacement throws.
                document.BeginUpdate();
                try
                {
                    // Replacing from the last match backwards keeps earlier offsets valid. For
                    // matches at 5 and 20 (length 3) replaced by 6 characters, doing offset 5
                    // first would move the second match to 23. Going backwards leaves offset 5
                    // where it was.
                    for (int i = entry.Value.Count - 1; i >= 0; i--)
                    {
                        ISearchResult match = entry.Value[i];
                        document.Replace(match.Offset, match.Length, GetReplacement(match));
                    }
                }
                finally
                {
                    document.EndUpdate();
                }
            }

            // The host is notified once, after every tab has been edited.
            host.NotifyDocumentChanged();
            lblStatus.Text = string.Format(
                "{0} occurrence(s) replaced in {1} tab(s).",
                total,
                plan.Count);
        }

        #endregion

        #region Search engine

        /// <summary>
        /// Finds the next match after the caret, rolling over to the next tab and finally to the
        /// top of the starting tab before giving up.
        /// </summary>
        private void FindNext(ISearchStrategy strategy)
        {
            IList<TabItem> tabs = GetTabsInScope();
            TabItem startTab = host.SelectedTab;
            CodeEditor startEditor = GetEditor(startTab);
            if (startEditor == null)
            {
                lblStatus.Text = "No tab is open.";
                return;
            }

            // After SelectMatch the caret sits at the end of the previous match, so repeated
            // clicks keep advancing through the document.
            int caret = startEditor.TextArea.Caret.Offset;
            ISearchResult match = strategy.FindNext(
                startEditor.Document,
                caret,
                startEditor.Document.TextLength - caret);
            if (match != null)
            {
                SelectMatch(startTab, match);
                lblStatus.Text = string.Empty;
                return;
            }

            // Other tabs are tried only when the scope holds more than one. Starting at i = 1
            // skips the start tab and the modulo wraps around. With 4 tabs and the start at index
            // 2, the order is 3, 0, 1.
            if (tabs.Count > 1)
            {
                int startIndex = tabs.IndexOf(startTab);
                for (int i = 1; i < tabs.Count; i++)
                {
                    TabItem candidate = tabs[(startIndex + i) % tabs.Count];
                    CodeEditor editor = GetEditor(candidate);
                    if (editor == null)
                    {
                        continue;
                    }

                    match = strategy.FindNext(editor.Document, 0, editor.Document.TextLength);
                    if (match != null)
                    {
                        SelectMatch(candidate, match);
                        lblStatus.Text = "Continued in tab " + host.GetTabName(candidate) + ".";
                        return;
                    }
                }
            }

            // Last, the start tab is searched from the top up to the caret. When the caret is 0,
            // the first search already covered the whole document, so this step is skipped.
            match = caret > 0
                ? strategy.FindNext(startEditor.Document, 0, caret)
                : null;
            if (match != null)
            {
                SelectMatch(startTab, match);
                lblStatus.Text = "Search reached the end and continued from the top.";
                return;
            }

            // Clears the old selection so a previous match is no longer highlighted once nothing
            // is found.
            startEditor.TextArea.ClearSelection();
            lblStatus.Text = "cannot find " + txtSearch.Text;
        }

        private void SelectMatch(TabItem tabItem, ISearchResult match)
        {
            // Changes the host's selected tab only when the match is in a different tab.
            if (!ReferenceEquals(host.SelectedTab, tabItem))
            {
                host.SelectedTab = tabItem;
            }

            CodeEditor editor = GetEditor(tabItem);
            TextArea textArea = editor.TextArea;
            // The caret goes to the end of the match, which is where the next FindNext begins.
            textArea.Caret.Offset = match.EndOffset;
            textArea.Selection = ICSharpCode.AvalonEdit.Editing.Selection.Create(
                textArea,
                match.Offset,
                match.EndOffset);
            textArea.Caret.BringCaretToView();
            textArea.Caret.Show();
        }

        private string GetReplacement(ISearchResult match)
        {
            // In regex mode, ReplaceWith expands group references in the replacement text (for
            // example "$1"). Otherwise the replacement text is inserted literally.
            return chkRegex.IsChecked == true
                ? match.ReplaceWith(txtReplace.Text)
                : txtReplace.Text;
        }

        /// <summary>
        /// The tabs a search covers: every open tab when "All tabs" is checked, otherwise just the
        /// tab in focus.
        /// </summary>
        private IList<TabItem> GetTabsInScope()
        {
            // When "All tabs" is checked, the host's own list is returned as is.
            if (chkAllTabs.IsChecked == true)
            {
                return host.Tabs;
            }

            TabItem tabItem = host.SelectedTab;
            List<TabItem> tabs = new List<TabItem>();
            if (tabItem != null)
            {
                tabs.Add(tabItem);
            }

            return tabs;
        }

        private CodeEditor GetEditor(TabItem tabItem)
        {
            // Returns null when there is no tab or its content is not a CodeEditor; every caller
            // checks for null and skips that tab or reports an error.
            return tabItem == null ? null : tabItem.Content as CodeEditor;
        }

        /// <summary>
        /// Builds a fresh search strategy from the current options.
        /// </summary>
        private ISearchStrategy CreateStrategy()
        {
            // Only a truly empty pattern is rejected; a pattern of spaces still goes on to build a
            // strategy.
            if (txtSearch.Text == string.Empty)
            {
                lblStatus.Text = "Please enter Search key";
                txtSearch.Focus();
                return null;
            }

            bool matchCase = chkMatchCase.IsChecked == true;
            bool wholeWords = chkMatchWholeWord.IsChecked == true;
            SearchMode mode = SearchMode.Normal;
            if (chkRegex.IsChecked == true)
            {
                mode = SearchMode.RegEx;
            }
            else if (chkWildcards.IsChecked == true)
            {
                mode = SearchMode.Wildcards;
            }

            try
            {
                // The factory's second argument means "ignore case", so the Match case setting is
                // passed inverted.
                return SearchStrategyFactory.Create(
                    txtSearch.Text,
                    !matchCase,
                    wholeWords,
                    mode);
            }
            catch (SearchPatternException ex)
            {
                // A malformed pattern, such as an unbalanced regex group, is reported in
                // lblStatus, and focus returns to the pattern box instead of letting the exception
                // escape.
                lblStatus.Text = "Invalid search pattern: " + ex.Message;
                txtSearch.Focus();
                return null;
            }
        }

        #endregion
    }
}
