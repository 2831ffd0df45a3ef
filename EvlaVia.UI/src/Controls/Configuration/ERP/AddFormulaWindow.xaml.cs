using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions.CrossDomainScripting;
using EvlaVia.Formulas.Core;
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
                btnMoveClass.Visibility = Visibility.Visible;
                btnTest.Visibility = lblCategory.Visibility = cmbCategory.Visibility = Visibility.Collapsed;
                AddTab(evlaViaClass.ClassName, evlaViaClass.SourceCode);
                return;
            }
            formula = formulaId == 0 ? new Formula { FormulaType = FormulaType.UserDefined.ToString(), IsEnabled = true }
                : new FormulaRepository().GetFormulaByPK(formulaId);
            txtName.Text = isCopy ? formula.Name + "_Copy" : formula.Name;
            cmbCategory.ItemsSource = FormulasMappingControl.Categories();
            cmbCategory.SelectedValue = formula.FormulaCategoryType;
            foreach (FormulaDocument document in formula.FormulaDocuments ?? new List<FormulaDocument>())
            {
                AddTab(document.DocumentName, document.DocumentText, document);
            }
            AddTab("Formula", formula.FormulaText);
        }

        /// <summary>A tab for the formula (first) or one of its documents (the tab's Tag).</summary>
        private void AddTab(string name, string text, FormulaDocument document = null)
        {
            var editor = new CodeEditor { Text = text ?? string.Empty };
            editor.TextChanged += (s, e) => NotifyDocumentChanged();
            var tabItem = new TabItem { Header = name, Content = editor, Tag = document };
            if (document == null)
                tabFormulas.Items.Insert(0, tabItem);
            else
                tabFormulas.Items.Add(tabItem);
            tabFormulas.SelectedItem = tabItem;
        }

        private IEnumerable<TabItem> DocumentTabs => Tabs.Where(p => p.Tag is FormulaDocument);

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
                // The category as the builder lists it; a user's formula of an Action one is compiled by EvlaVia.Expressions (type Action), the others by EvlaVia.Formulas.Core.
                if (cmbCategory.SelectedItem is FormulaCategoryModel category)
                {
                    formula.FormulaCategoryType = category.CategoryName;
                    if (formula.FormulaType == FormulaType.UserDefined.ToString() || formula.FormulaType == FormulaType.Action.ToString())
                        formula.FormulaType = (category.GroupName == "Action" ? FormulaType.Action : FormulaType.UserDefined).ToString();
                }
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

                var documents = DocumentTabs.Select(p => new FormulaDocument
                {
                    Formula_Id = formula.Id,
                    DocumentName = ((FormulaDocument)p.Tag).DocumentName,
                    DocumentType = ((FormulaDocument)p.Tag).DocumentType,
                    DocumentText = ((CodeEditor)p.Content).Text
                }).ToList();
                var documentRepository = new FormulaDocumentRepository();
                documentRepository.DeleteDocumentsByFormulaId(formula.Id);
                documentRepository.InsertAll(documents);
                Config.FormulaList.First(p => p.Id == formula.Id).FormulaDocuments = documents;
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

        /// <summary>Runs the formula as written, with the values its #parameters# are given, on an empty shipment.</summary>
        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            List<FormulaPart> documentParts = DocumentTabs.Select((p, i) => new FormulaPart("document" + i, (string)p.Header, ((CodeEditor)p.Content).Text)).ToList();
            string source = new EvlaViaCompiler().GenerateFormulaSource(EvlaViaCompiler.EditorFormulaClassName,
                new FormulaPart(EvlaViaCompiler.MainPartName, EditorText), documentParts).Text;
            List<string> classSources = new EvlaViaClassRepository().GetAllEvlaViaClasses().Select(p => p.SourceCode).ToList();
            var shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            var evlaViaObject = new EvlaViaObject { shipRequest = shipRequest, shipResult = new ShipResult() };
            new DataParemtersWindow(EditorText, source, classSources, evlaViaObject) { Owner = this }.ShowDialog();
        }

        private void btnUsings_Click(object sender, RoutedEventArgs e)
        {
            new FormulaUsingsWindow { Owner = this }.ShowDialog();
        }

        private void btnPackages_Click(object sender, RoutedEventArgs e)
        {
            new FormulaPackagesWindow { Owner = this }.ShowDialog();
        }

        private void btnMoveClass_Click(object sender, RoutedEventArgs e)
        {
            new MoveClassWindow(evlaViaClass.Id, evlaViaClass.ClassName) { Owner = this }.ShowDialog();
            evlaViaClass.Folder_Id = new EvlaViaClassRepository().GetByPK(evlaViaClass.Id).Folder_Id;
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
