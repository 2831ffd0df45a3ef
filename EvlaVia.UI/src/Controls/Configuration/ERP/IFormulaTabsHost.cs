using System.Collections.Generic;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// A window whose tabs hold formula editors (CodeEditor as tab content), searched by the Find and Replace window.
    /// </summary>
    public interface IFormulaTabsHost
    {
        IList<TabItem> Tabs { get; }
        TabItem SelectedTab { get; set; }
        string GetTabName(TabItem tabItem);
        void ShowSearchResults(List<SearchResult> results);
        void NotifyDocumentChanged();
    }

    /// <summary>One match of a Find All over the formula tabs.</summary>
    public class SearchResult
    {
        public int Offset { get; set; }
        public int EndOffset { get; set; }
        public TabItem TabItem { get; set; }
        public string TabName { get; set; }
        public int LineNo { get; set; }
        public int ColumnNo { get; set; }
    }
}
