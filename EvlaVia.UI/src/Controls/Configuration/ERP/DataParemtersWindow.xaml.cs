/*
 * Lets the user fill in the #-delimited parameters found in a formula's text, then runs the
 * formula for testing and shows the outcome. Window_Loaded builds one DataInputControl per
 * extracted parameter, and the first one's input gets focus once it becomes visible. OK
 * substitutes each response into a fresh copy of the formula source and runs it through
 * FormulaTestRunner with the class sources and evlaViaObject's shipRequest and shipResult. Reset
 * clears the inputs and results, and Edit opens a property grid over the same evlaViaObject, so
 * edits made there apply to the next OK run. The copy button puts the results text on the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Expressions.CrossDomainScripting;
using EvlaVia.Formulas.Core;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared;
using EvlaVia.WPF.UserControls.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for DataParemtersWindow.xaml
    /// </summary>
    public partial class DataParemtersWindow : Window
    {
        private readonly string formulaSourceCode;
        private readonly List<string> classSourceCodes;
        private readonly EvlaViaObject evlaViaObject;
        /// <summary>
        /// Created in the constructor, then replaced with a new instance on each Edit click, since
        /// a closed WPF Window cannot be shown again.
        /// </summary>
        private PropertyGridWidow propertyGridWindow;
        string formulaText = "";
        public DataParemtersWindow(string formulaText, string formulaSourceCode, List<string> classSourceCodes, EvlaViaObject evlaViaObject)
        {
            InitializeComponent();
            this.evlaViaObject = evlaViaObject;
            this.formulaText=formulaText;
            this.formulaSourceCode = formulaSourceCode;
            this.classSourceCodes = classSourceCodes;
            this.propertyGridWindow = new PropertyGridWidow(this.evlaViaObject);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Controls are added in the order the entries are returned; an empty list leaves the
            // container without inputs.
            List<string> parameters = RegExHelper.ExtractStringsBetweenStrings("#", "#", this.formulaText, "");


            int i = 1;
            foreach (string parameter in parameters)
            {
                DataInputControl dataInputControl = new DataInputControl(parameter);
                // Only the first control subscribes, so focus goes to the first input and no later
                // one.
                if (i== 1)
                {
                    dataInputControl.IsVisibleChanged += Control_IsVisibleChanged;                  
                }
                this.containerParamters.Children.Add(dataInputControl);
                i++;
            }
            
        }
        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Deferring to ContextIdle lets pending layout and rendering finish first, so the
                // focus call lands on a text box that is already laid out.
                this.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.ContextIdle,
                    new Action(() => {

                        ((this.containerParamters.Children[0] as DataInputControl).FindName("txtResponse") as TextBox).Focus();
                    }));                            
            }
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {

                // Substitution works on a local copy, so the stored template stays intact and
                // every OK click starts again from the unreplaced source.
                string formulaSourceCode = this.formulaSourceCode;
                foreach (Control ctl in this.containerParamters.Children)
                {
                    string parameter = (ctl.FindName("tbParamter") as TextBlock).Text;
                    string response = (ctl.FindName("txtResponse") as TextBox).Text;

                    // String.Replace swaps every occurrence of the label text, one parameter after
                    // another. If the label reads "Qty" and the response is "5", every "Qty" in
                    // the source becomes "5".
                    formulaSourceCode = formulaSourceCode.Replace(parameter, response);
                }

                FormulaTestResult formulaTestResult;
                FormulaTestRunner formulaTestRunner = new FormulaTestRunner();
                formulaTestResult = formulaTestRunner.Run(formulaSourceCode, this.classSourceCodes, evlaViaObject.shipRequest, evlaViaObject.shipResult);
                // On success, Result is shown via Convert.ToString, which turns null into an empty
                // string; on failure, the runner's ErrorMessage is shown.
                this.txtResults.Text = formulaTestResult.IsSuccessful ? Convert.ToString(formulaTestResult.Result) : formulaTestResult.ErrorMessage;
            }
            finally
            {
                // Running in finally restores the normal cursor even if substitution or the run
                // throws.
                Mouse.OverrideCursor = null;
            }
        }

        private void btnReset_Click(object sender, RoutedEventArgs e)
        {
            this.txtResults.Text = "";
            // The counter marks the first control so focus returns to its input while every
            // response is cleared.
            int i = 1;
            foreach (Control ctl in this.containerParamters.Children)
            {
                if (i==1)
                {
                    (ctl.FindName("txtResponse") as TextBox).Focus();
                }
                (ctl.FindName("txtResponse") as TextBox).Text = "";
                i++;
            }
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            this.propertyGridWindow = new PropertyGridWidow(this.evlaViaObject);
            this.propertyGridWindow.ShowDialog();
        }

        private void btnCopyToClipBoard_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetDataObject(this.txtResults.Text);
            EvlaViaMessageBox.Show("Successfully copied to clipboard.");
        }
    }
}
