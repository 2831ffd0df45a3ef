/*
 * Binds ten custom content fields to HTML formulas that return text, and writes the picks to the
 * shared configuration. On load it takes the title label and save image from the host window,
 * fills all ten combo boxes from one filtered formula list and preselects the stored values.
 * Clicking the save image runs Save, which may ask for confirmation and a password before copying
 * the selections. Each row's info and preview images find their combo box by name through
 * GetFormula. They then show the formula text or render its evaluated HTML in the embedded
 * browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using SLCE = EvlaVia.Configuration.Entities;
using SLCC = EvlaVia.Configuration.Config;
using SLCR = EvlaVia.Configuration.Repository;
using SLWUCP = EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Common.Models;
using EvlaVia.Expressions;
using EvlaVia.UI.Windows;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using Image = System.Windows.Controls.Image;
using Visibility = System.Windows.Visibility;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for HTMLContentFieldsControl.xaml
    /// </summary>
    public partial class HTMLContentFieldsControl : System.Windows.Controls.UserControl
    {
        #region Member Variables

        /// <summary>
        /// Holds the host window's save image after Loaded runs, so Unloaded detaches the handler
        /// from the same element it was attached to.
        /// </summary>
        Image img = new Image();
        AdornedControl loadingControl = new AdornedControl();

        List<HTMLBlockModel> lstHTMLBlocks = new List<HTMLBlockModel>();
        #endregion

        #region Constructor
        public HTMLContentFieldsControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Control Event Handlers
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // The title label and save image are looked up by name on the host window, not on this
            // control, so nothing can be wired up without a window.
            if (window == null)
                return;

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;

            // Each Loaded adds one subscription and UserControl_Unloaded removes it. Without that,
            // repeated loads would make one click run Save several times, and the handler would
            // keep firing after the control is gone.
            img.MouseDown += new System.Windows.Input.MouseButtonEventHandler(ContentFields_MouseDown);

            lblPageTitle.Content = "HTML Content Fields";

            LoadData();

            cmbCustomField1.Focus();
        }
        private void LoadData()
        {


            SLCR.FormulaRepository fr = new SLCR.FormulaRepository();

            var data = new List<SLCE.Formula>();

            // Keeps only formulas whose DataType is "String", whose category is Import and whose
            // ReturnFormat is "HTML".
            data = fr.GetFormulas().Where(p => p.DataType == typeof(string).Name && p.FormulaCategoryType == EvlaViaCentralFormulaType.Import.ToString() && p.ReturnFormat == "HTML").ToList();

            foreach (var unit in data)
            {
                // Description becomes the display and stored value, so a formula named Header
                // appears and is saved as "Formula.Header".
                unit.Description = "Formula." + unit.Name;
            }
            // The blank entry at index 0 lets the user clear a field; its empty Description is
            // what Save then stores.
            data.Insert(0, new SLCE.Formula() { Name = "", Description = "" });

            // All ten boxes share one list, so every field offers the same choices.
            this.cmbCustomField1.ItemsSource = this.cmbCustomField2.ItemsSource =
            this.cmbCustomField3.ItemsSource = this.cmbCustomField4.ItemsSource =
            this.cmbCustomField5.ItemsSource = this.cmbCustomField6.ItemsSource =
            this.cmbCustomField7.ItemsSource = this.cmbCustomField8.ItemsSource =
            this.cmbCustomField9.ItemsSource = this.cmbCustomField10.ItemsSource = data;

            // SelectedValuePath is Description, so a stored value is only reselected if it equals
            // "Formula." plus an existing formula name; otherwise the box shows no selection.
            this.cmbCustomField1.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField1;
            this.cmbCustomField2.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField2;
            this.cmbCustomField3.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField3;
            this.cmbCustomField4.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField4;
            this.cmbCustomField5.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField5;
            this.cmbCustomField6.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField6;
            this.cmbCustomField7.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField7;
            this.cmbCustomField8.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField8;
            this.cmbCustomField9.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField9;
            this.cmbCustomField10.SelectedValue = SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField10;

        }
        private bool Save()
        {
            // Outside PC mode the values apply to every PC in the same mode, so the user must
            // confirm; any answer but Yes returns false before anything is written.
            if (SLCC.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (SLWUCP.EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + SLCC.License.CustomerPC.ConfigMode + " Mode within this " + SLCC.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes) return false;
            }

            //if the user is not logged in, check the customer config password
            if (!SLCC.IsConfigurationAccess)
            {
                // Closing or cancelling the password dialog ends the save before any field is
                // assigned.
                PasswordProtectionWindow p = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)p.ShowDialog())
                    return false;
            }


            // A null SelectedValue means no entry is selected, so the stored value stays
            // unchanged; the blank entry gives an empty string, which clears the field.
            if (this.cmbCustomField1.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField1 = this.cmbCustomField1.SelectedValue.ToString();
            if (this.cmbCustomField2.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField2 = this.cmbCustomField2.SelectedValue.ToString();
            if (this.cmbCustomField3.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField3 = this.cmbCustomField3.SelectedValue.ToString();
            if (this.cmbCustomField4.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField4 = this.cmbCustomField4.SelectedValue.ToString();
            if (this.cmbCustomField5.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField5 = this.cmbCustomField5.SelectedValue.ToString();
            if (this.cmbCustomField6.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField6 = this.cmbCustomField6.SelectedValue.ToString();
            if (this.cmbCustomField7.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField7 = this.cmbCustomField7.SelectedValue.ToString();
            if (this.cmbCustomField8.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField8 = this.cmbCustomField8.SelectedValue.ToString();
            if (this.cmbCustomField9.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField9 = this.cmbCustomField9.SelectedValue.ToString();
            if (this.cmbCustomField10.SelectedValue != null) SLCC.ERP.EvlaViaCentral.HTMLContentFields.CustomField10 = this.cmbCustomField10.SelectedValue.ToString();
            return true;
        }
        private void ContentFields_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The success message appears only when Save returns true, that is after confirmation
            // and password checks passed and all fields were assigned.
            if (!Save())
                return;
            SLWUCP.EvlaViaMessageBox.Show("HTML Content Fields has been saved successfully.", "Confirmation");
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Removing a newly built delegate works because delegates compare equal by target and
            // method.
            img.MouseDown -= new System.Windows.Input.MouseButtonEventHandler(ContentFields_MouseDown);
        }

        private void imgInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var formula = GetFormula(sender);

            if (formula == null)
                return;

            // Shows the selected formula's name and text in a modal viewer owned by the host
            // window.
            var cfViewer = new CustomFieldViewer(formula.Name, formula.FormulaText, "Formula");
            cfViewer.Owner = Window.GetWindow(this);
            cfViewer.ShowDialog();
        }
        private void preview_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Hiding the browser first means a blank selection or missing formula leaves no
            // earlier preview on screen.
            webBrowser.Visibility = System.Windows.Visibility.Collapsed;
            var formula = GetFormula(sender);

            if (formula == null)
                return;

            
            CSharpEvaluator csEvaluator = new CSharpEvaluator();
            // The formula text is executed as code; Convert.ToString turns a null result into an
            // empty string, which is passed on as a single space and renders as an empty page.
            String result = Convert.ToString(csEvaluator.ExecuteCode(formula.FormulaText));

            webBrowser.Visibility = System.Windows.Visibility.Visible;
            this.webBrowser.NavigateToString(String.IsNullOrEmpty(result) ? " " : result);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Maps a clicked info or preview image to its row's combo box and loads the selected
        /// formula, returning null when there is nothing to load.
        /// </summary>
        private SLCE.Formula GetFormula(object sender)
        {
            var image = sender as Image;
            var cmbCustomField = new ComboBox();

            var fr = new SLCR.FormulaRepository();

            // Image names are one letter followed by the field name, so both iCustomField3 and
            // pCustomField3 give CustomField3 and select cmbCustomField3.
            var cfName = image.Name.Substring(1);
            if (cfName == "CustomField1")
                cmbCustomField = this.cmbCustomField1;
            else if (cfName == "CustomField2")
                cmbCustomField = this.cmbCustomField2;
            else if (cfName == "CustomField3")
                cmbCustomField = this.cmbCustomField3;
            else if (cfName == "CustomField4")
                cmbCustomField = this.cmbCustomField4;
            else if (cfName == "CustomField5")
                cmbCustomField = this.cmbCustomField5;
            else if (cfName == "CustomField6")
                cmbCustomField = this.cmbCustomField6;
            else if (cfName == "CustomField7")
                cmbCustomField = this.cmbCustomField7;
            else if (cfName == "CustomField8")
                cmbCustomField = this.cmbCustomField8;
            else if (cfName == "CustomField9")
                cmbCustomField = this.cmbCustomField9;
            else if (cfName == "CustomField10")
                cmbCustomField = this.cmbCustomField10;


            // If no name matched, the fresh ComboBox built above is still in use and has no items,
            // so the method returns null.
            if (!cmbCustomField.HasItems)
                return null;

            if (cmbCustomField.SelectedValue == null || cmbCustomField.SelectedValue.ToString() == "")
                return null;

            // The selected value is the Description, for example "Formula.Header", which becomes
            // the repository name "Header".
            var formulaName = cmbCustomField.SelectedValue.ToString();
            formulaName = formulaName.Replace("Formula.", "");
            return fr.GetByFormulaName(formulaName, false);
        }

        #endregion
    }
}
