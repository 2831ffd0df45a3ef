using ICSharpCode.AvalonEdit.Highlighting;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Formulas.Core;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Editor.Enums;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// The window where the Formula Global Usings list is edited
    /// </summary>
    public partial class FormulaUsingsWindow : Window
    {
        #region //Namespaces

        /// <summary>
        /// The most rows the impact check can show at once
        /// </summary>
        private const int MaxImpactRows = 200;

        #endregion

        #region //Variables

        /// <summary>
        /// True while there are changes that have not been saved
        /// </summary>
        private bool changesMade = false;

        #endregion

        //==========================================================================

        #region //Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FormulaUsingsWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region //Window events

        /// <summary>
        ///     Occurs when window is loaded.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="e">
        ///     The RoutedEventArgs.
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtUsings.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("C#");
            txtUsings.Text = FormulaUsings.RenderList(FormulaUsings.GetAll());

            txtUsings.TextArea.TextEntered += UsingsTextEntered;
            txtUsings.KeyDown += UsingsKeyDown;

            UpdateSummary();
            changesMade = false;
            txtUsings.Focus();

            //getting every namespace on its own thread means the list is ready the first time Ctrl+Space is pressed
            System.Threading.Tasks.Task.Run(() => FormulaNamespaces.GetAll());
        }

        /// <summary>
        /// Starts a namespace lookup once a full part of the namespace has been typed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The TextCompositionEventArgs.</param>
        private void UsingsTextEntered(object sender, TextCompositionEventArgs e)
        {
            if (e.Text == ".")
            {
                ShowNamespaceCompletion();
            }
        }

        /// <summary>
        /// Lets Ctrl+Space start namespace completion.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The KeyEventArgs.</param>
        private void UsingsKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space && e.KeyboardDevice.Modifiers.HasFlag(ModifierKeys.Control))
            {
                e.Handled = true;
                ShowNamespaceCompletion();
            }
        }

        /// <summary>
        /// Shows the lookup of the namespaces that already match what is typed.
        /// </summary>
        private void ShowNamespaceCompletion()
        {
            txtUsings.ShowWordCompletion(prefix => FormulaNamespaces.Matching(prefix, 300), "A namespace of an assembly EvlaVia already has loaded.");
        }

        #endregion

        #region //Controls events

        /// <summary>
        /// Compiles every formula and every class with this Usings list and lists the errors. Nothing is saved.
        /// </summary>
        /// <param name="sender">The Button.</param>
        /// <param name="e">The RoutedEventArgs.</param>
        private void btnCheckImpact_Click(object sender, RoutedEventArgs e)
        {
            List<string> namespaces;
            if (!TryReadList(out namespaces))
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;
            List<ImpactRow> impact = GetImpact(namespaces);
            Mouse.OverrideCursor = null;

            ShowImpact(impact);

            if (impact.Count == 0)
            {
                EvlaViaMessageBox.Show("Every formula and every EvlaVia class still compiles with this list.", "Global Usings", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Gets the errors this Usings list causes. Only the errors are listed, the warnings are ignored.
        /// </summary>
        /// <param name="namespaces">The Usings list being checked.</param>
        /// <returns>
        /// The list of errors.
        /// </returns>
        private List<ImpactRow> GetImpact(List<string> namespaces)
        {
            List<ImpactRow> impact = new List<ImpactRow>();

            try
            {
                EvlaViaCompiler compiler = new EvlaViaCompiler(namespaces);
                List<Formula> formulas = EvlaViaCompiler.GetActiveFormulas(Config.FormulaList);

                foreach (FormulaDiagnosticGroup group in compiler.GetDiagnostics(formulas, Config.EvlaViaClassList).OrderByDescending(p => p.SourceType == "Formula"))
                {
                    string sourceType = group.SourceType == "Class" ? "Class" : "Formula";

                    foreach (FormulaDiagnostic diagnostic in group.Diagnostics.Where(p => p.Severity == ErrorSeverity.Error))
                    {
                        impact.Add(new ImpactRow
                        {
                            Source = sourceType + " " + group.Name,
                            Where = sourceType + " " + group.Name + (string.IsNullOrEmpty(diagnostic.SourceName) ? string.Empty : ", " + diagnostic.Location),
                            Code = diagnostic.Code,
                            Description = diagnostic.Description
                        });

                        if (impact.Count >= MaxImpactRows)
                        {
                            return impact;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaUsingsWindow.GetImpact: " + Environment.NewLine + ex.ToString(), string.Empty, "GetImpact");

                impact.Add(new ImpactRow
                {
                    Where = "Global Usings",
                    Code = string.Empty,
                    Description = "The impact of this list could not be worked out: " + ex.Message
                });
            }

            return impact;
        }

        /// <summary>
        /// Shows the errors a Usings list causes.
        /// </summary>
        /// <param name="impact">The errors.</param>
        private void ShowImpact(List<ImpactRow> impact)
        {
            dgImpact.ItemsSource = null;
            dgImpact.ItemsSource = impact;

            Visibility visibility = impact.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            lblImpact.Visibility = visibility;
            borderImpact.Visibility = visibility;

            lblImpact.Content = impact.Count >= MaxImpactRows ? string.Format("Impact: the first {0} errors", MaxImpactRows) : string.Format("Impact: {0} error(s)", impact.Count);
        }

        /// <summary>
        /// Occurs when btnSave is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The RoutedEventArgs.
        /// </param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            List<string> namespaces;
            if (!TryReadList(out namespaces))
            {
                return;
            }

            if (!ConfirmConfigMode() || !ConfirmConfigurationAccess())
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;
            List<ImpactRow> impact = GetImpact(namespaces);
            Mouse.OverrideCursor = null;
            ShowImpact(impact);

            if (impact.Count > 0 && !ConfirmSaveWithImpact(impact))
            {
                return;
            }

            try
            {
                FormulaUsings.Save(namespaces);
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaUsingsWindow.btnSave_Click: " + Environment.NewLine + ex.ToString(), string.Empty, "btnSave_Click");
                EvlaViaMessageBox.Show("The global usings could not be saved.", "Global Usings", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            Config.ApplicationInfo.IsFormulaUpdate = true;
            changesMade = false;
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Warns that the saved list breaks formulas or classes.
        /// </summary>
        /// <param name="impact">The errors the saved list causes.</param>
        /// <returns>
        /// True if the list is saved anyway.
        /// </returns>
        private bool ConfirmSaveWithImpact(List<ImpactRow> impact)
        {
            int brokenCount = impact.Select(p => p.Source ?? p.Where).Distinct().Count();

            MessageBoxResult result = EvlaViaMessageBox.Show(
                string.Format("This list breaks {0} formula(s) or class(es), {1} error(s) in total.", brokenCount, impact.Count) + Environment.NewLine + Environment.NewLine
                + "The formulas are compiled together, so none of them will run until the error(s) are fixed." + Environment.NewLine + Environment.NewLine
                + "Do you still want to save this list?",
                "Errors",
                MessageBoxButton.YesNo,
                MessageBoxImage.Error);

            return result == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Occurs when btnRestoreDefaults is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The RoutedEventArgs.
        /// </param>
        private void btnRestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            if (!ConfirmConfigMode() || !ConfirmConfigurationAccess())
            {
                return;
            }

            MessageBoxResult result = EvlaViaMessageBox.Show(
                "This puts back the namespaces EvlaVia starts with and drops anything that was added." + Environment.NewLine + Environment.NewLine
                + "Do you want to continue?",
                "Restore Defaults",
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (result != MessageBoxResult.Yes)
            {
                return;
            }

            try
            {
                FormulaUsings.RestoreDefaults();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Exception at FormulaUsingsWindow.btnRestoreDefaults_Click: " + Environment.NewLine + ex.ToString(), string.Empty, "btnRestoreDefaults_Click");
                EvlaViaMessageBox.Show("The defaults could not be restored.", "Global Usings", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            Config.ApplicationInfo.IsFormulaUpdate = true;

            txtUsings.Text = FormulaUsings.RenderList(FormulaUsings.GetAll());
            ShowImpact(new List<ImpactRow>());
            changesMade = false;
        }

        /// <summary>
        /// Reads the Usings list in the editor. Lines that are not a namespace stop the save or the check.
        /// </summary>
        /// <param name="namespaces">The namespaces read from the editor.</param>
        /// <returns>
        /// True if there are no bad lines.
        /// </returns>
        private bool TryReadList(out List<string> namespaces)
        {
            List<string> badLines;
            namespaces = FormulaUsings.Parse(txtUsings.Text, out badLines);

            if (badLines.Count > 0)
            {
                EvlaViaMessageBox.Show(
                    "These lines are not a namespace:"
                    + Environment.NewLine + Environment.NewLine
                    + string.Join(Environment.NewLine, badLines),
                    "Global Usings",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                txtUsings.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation when the configuration is shared with other PCs.
        /// </summary>
        /// <returns>
        /// True if the changes can carry on.
        /// </returns>
        private bool ConfirmConfigMode()
        {
            if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
            {
                return true;
            }

            MessageBoxResult messageResult = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);
            return messageResult == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Asks for the configuration window password when it is needed.
        /// </summary>
        /// <returns>
        /// True if the configuration window is unlocked.
        /// </returns>
        private bool ConfirmConfigurationAccess()
        {
            if (Config.IsConfigurationAccess)
            {
                return true;
            }

            PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
            return passwordProtectionWindow.ShowDialog().Value;
        }

        /// <summary>
        /// Marks that there are changes that have not been saved.
        /// </summary>
        /// <param name="sender">The editor.</param>
        /// <param name="e">The EventArgs.</param>
        private void txtUsings_TextChanged(object sender, EventArgs e)
        {
            changesMade = true;
            UpdateSummary();
        }

        /// <summary>
        /// Shows how many namespaces are in the Usings list.
        /// </summary>
        private void UpdateSummary()
        {
            if (lblUsingsCount == null)
            {
                return;
            }

            List<string> badLines;
            List<string> namespaces = FormulaUsings.Parse(txtUsings.Text, out badLines);

            lblUsingsCount.Text = namespaces.Count == 1 ? "1 namespace" : string.Format("{0} namespaces", namespaces.Count);
            lblUsingsWarning.Text = badLines.Count == 0 ? string.Empty : badLines.Count == 1 ? "1 line is not a namespace" : string.Format("{0} lines are not a namespace", badLines.Count);
        }

        /// <summary>
        /// Occurs when btnCancel_Click is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The RoutedEventArgs.
        /// </param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Occurs when imgClose is clicked.
        /// </summary>
        /// <param name="sender">
        ///     The Button.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Cancels the changes made to the Usings list.
        /// </summary>
        private void Cancel()
        {
            if (changesMade)
            {
                MessageBoxResult messageResult = EvlaViaMessageBox.Show("You have unsaved changes. Do you want to discard them?", "Unsaved Changes", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (messageResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Occurs when any EvlaVia window is dragged by the mouse while pressing the left button.
        /// </summary>
        /// <param name="sender">
        ///     The Label, Panel, Grid or Image.
        /// </param>
        /// <param name="e">
        ///     The MouseButtonEventArgs.
        /// </param>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        #endregion

        //==========================================================================

        #region //Nested Objects

        /// <summary>
        /// One row of the impact check. The same code from two formulas or classes is one row for each.
        /// </summary>
        private class ImpactRow
        {
            /// <summary>
            /// Gets or sets the formula or the class the error is in.
            /// </summary>
            public string Source { get; set; }

            /// <summary>
            /// Gets or sets the formula or the class the error is in, and where in it.
            /// </summary>
            public string Where { get; set; }

            /// <summary>
            /// Gets or sets the compiler error code.
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Gets or sets the description of the error.
            /// </summary>
            public string Description { get; set; }
        }

        #endregion
    }
}
