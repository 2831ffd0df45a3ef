using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Editor.Controls;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// The formula editor: adds, edits or copies a formula, or edits a formula class, each in a tab of code editors
    /// that the Find and Replace window searches.
    /// </summary>
    public partial class AddFormulaWindow : Window, IFormulaTabsHost
    {
        private readonly long formulaId;
        private readonly bool isCopy;
        private readonly long classId;
        private Formula formula;
        private EvlaViaClass evlaViaClass;
        private FindReplaceWindow findReplaceWindow;

        /// <param name="formulaId">The formula to edit; 0 for a new one.</param>
        /// <param name="isCopy">Saves the formula as a new one.</param>
        /// <param name="parentFormulaId">With formulaId 0: the formula class to edit.</param>
        public AddFormulaWindow(long formulaId, bool isCopy = false, long parentFormulaId = 0)
        {
            InitializeComponent();
            this.formulaId = formulaId;
            this.isCopy = isCopy;
            classId = formulaId == 0 ? parentFormulaId : 0;
        }

        public IList<TabItem> Tabs => tabFormulas.Items.Cast<TabItem>().ToList();

        public TabItem SelectedTab
        {
            get => tabFormulas.SelectedItem as TabItem;
            set => tabFormulas.SelectedItem = value;
        }

        public string GetTabName(TabItem tabItem) => tabItem.Header as string;

        public void ShowSearchResults(List<SearchResult> results) => lstSearchResults.ItemsSource = results;

        public void NotifyDocumentChanged() => Title = Title.TrimEnd('*') + "*";

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (classId != 0)
            {
                evlaViaClass = new EvlaViaClassRepository().GetByPK(classId);
                lblName.Content = "Class Name";
                txtName.Text = evlaViaClass.ClassName;
                AddTab(evlaViaClass.ClassName, evlaViaClass.SourceCode);
                return;
            }
            formula = formulaId == 0 ? new Formula { FormulaType = FormulaType.UserDefined.ToString(), IsEnabled = true }
                : new FormulaRepository().GetFormulaByPK(formulaId);
            txtName.Text = isCopy ? formula.Name + "_Copy" : formula.Name;
            AddTab("Formula", formula.FormulaText);
        }

        private void AddTab(string name, string text)
        {
            var editor = new CodeEditor { Text = text ?? string.Empty };
            editor.TextChanged += (s, e) => NotifyDocumentChanged();
            tabFormulas.SelectedIndex = tabFormulas.Items.Add(new TabItem { Header = name, Content = editor });
        }

        private string EditorText => ((CodeEditor)((TabItem)tabFormulas.Items[0]).Content).Text;

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Name", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!Config.IsConfigurationAccess && !(new PasswordProtectionWindow("CustomerCofig").ShowDialog() ?? false))
                return;

            if (evlaViaClass != null)
            {
                evlaViaClass.ClassName = name;
                evlaViaClass.SourceCode = EditorText;
                new EvlaViaClassRepository().Update(evlaViaClass);
            }
            else
            {
                var repository = new FormulaRepository();
                bool isNew = formula.Id == 0 || isCopy;
                if ((isNew || name != formula.Name) && repository.IsFormulaExists(name))
                {
                    EvlaViaMessageBox.Show("Name is already used.", "Input Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                formula.Name = name;
                formula.FormulaText = EditorText;
                if (isNew)
                {
                    formula.Id = 0;
                    formula.FormulaDocuments = null;
                    repository.Insert(formula);
                }
                else
                {
                    repository.Update(formula);
                }
            }
            Title = Title.TrimEnd('*');
            DialogResult = true;
        }

        private void btnFindReplace_Click(object sender, RoutedEventArgs e)
        {
            if (findReplaceWindow == null || !findReplaceWindow.IsLoaded)
                findReplaceWindow = new FindReplaceWindow(this) { Owner = this };
            findReplaceWindow.Show();
        }

        private void btnUsings_Click(object sender, RoutedEventArgs e)
        {
            new FormulaUsingsWindow { Owner = this }.ShowDialog();
        }

        private void btnPackages_Click(object sender, RoutedEventArgs e)
        {
            new FormulaPackagesWindow { Owner = this }.ShowDialog();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void lstSearchResults_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!(lstSearchResults.SelectedItem is SearchResult result))
                return;
            SelectedTab = result.TabItem;
            var editor = (CodeEditor)result.TabItem.Content;
            editor.Select(result.Offset, result.EndOffset - result.Offset);
            editor.ScrollToLine(result.LineNo);
        }
    }
}
