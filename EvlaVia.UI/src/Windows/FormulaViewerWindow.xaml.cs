/*
 * Shows a formula's name, return type and text, and opens AddFormulaWindow to edit or copy it. One
 * constructor looks the formula up by name through the repository; the other takes a Formula
 * object that is already loaded. Both constructors store the formula's Id for the edit and copy
 * windows. Closing only hides the window.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Configuration.ERP;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    public partial class FormulaViewerWindow : Window
    {
        FormulaRepository formulaRepository = new FormulaRepository();

        /// <summary>
        /// Stays 0 when the lookup by name finds nothing, and that 0 is then passed to
        /// AddFormulaWindow.
        /// </summary>
        long formulaId;

        public FormulaViewerWindow(string formulaName, bool isEvlaVia = false)
        {
           
            InitializeComponent();

            var formula = formulaRepository.GetByFormulaName(formulaName, isEvlaVia);
            if (formula == null)
            {
                // With no match the text boxes are left empty, but the window can still be shown.
                return;
            }

            txtFormula.Text = formula.Name;
            txtReturnType.Text = formula.DataType;
            txtContent.Text = formula.FormulaText;
            formulaId = formula.Id;
        }

        public FormulaViewerWindow(Formula formula)
        {
            InitializeComponent();
            

            txtFormula.Text = formula.Name;
            txtReturnType.Text = formula.DataType;
            txtContent.Text = formula.FormulaText;
            formulaId = formula.Id;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Hides instead of closing, so this window object stays usable after the close icon is
            // clicked.
            this.Hide();
        }

        private void imgEditFormula_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AddFormulaWindow addFormulaPopup = new AddFormulaWindow(formulaId,
                isCopy: false,
                parentFormulaId: 0);
            addFormulaPopup.Owner = this;
            addFormulaPopup.ShowDialog();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The title is copied from the owner's lblPageTitle, so Owner must be set before
            // loading and must contain a Label with that name.
            lblTitle.Text = (this.Owner.FindName("lblPageTitle") as Label).Content.ToString();
        }

        private void imgCopyFormula_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // isCopy true is the only difference from the edit handler; both pass a
            // parentFormulaId of 0.
            AddFormulaWindow addFormulaPopup = new AddFormulaWindow(formulaId, 
                isCopy: true, 
                parentFormulaId: 0);
            addFormulaPopup.Owner = this;
            addFormulaPopup.ShowDialog();
        }
    }
}
