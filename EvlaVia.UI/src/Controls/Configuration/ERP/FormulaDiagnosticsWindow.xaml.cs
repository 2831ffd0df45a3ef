/*
 * Shows formula diagnostics grouped by source: a master grid lists the groups, and a detail grid
 * shows the diagnostics of the selected group. Changing the selection refills the detail grid, the
 * heading and the Edit button. Edit stores the selected group in SourceToEdit and closes the
 * window with a true DialogResult, so a caller that used ShowDialog can read which source to open.
 * The copy commands put one diagnostic, or a text report of every group, on the clipboard.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using EvlaVia.Formulas.Core;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    public partial class FormulaDiagnosticsWindow : Window
    {
        /// <summary>
        /// Never null after construction, because copy-all walks it even when the grid shows
        /// nothing.
        /// </summary>
        private readonly List<FormulaDiagnosticGroup> diagnosticGroups;

        /// <summary>
        /// Set only by the Edit button. It stays null when the window is closed any other way.
        /// </summary>
        public FormulaDiagnosticGroup SourceToEdit { get; private set; }

        public FormulaDiagnosticsWindow(List<FormulaDiagnosticGroup> diagnosticGroups)
        {
            InitializeComponent();

            // A null argument becomes an empty list, so binding and copy-all work with no groups.
            this.diagnosticGroups = diagnosticGroups ?? new List<FormulaDiagnosticGroup>();

            dgSources.ItemsSource = this.diagnosticGroups;

            // Selecting the first group raises SelectionChanged, which fills the detail grid and
            // heading before the window appears.
            if (this.diagnosticGroups.Count > 0)
                dgSources.SelectedIndex = 0;
        }

        private void dgSources_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var selectedGroup = dgSources.SelectedItem as FormulaDiagnosticGroup;

            // The selection is null when the grid is cleared or emptied, so the details are reset
            // and Edit is disabled.
            if (selectedGroup == null)
            {
                dgDiagnostics.ItemsSource = null;
                lblDetailsHeading.Text = "DETAILS";
                btnEdit.IsEnabled = false;
                return;
            }

            dgDiagnostics.ItemsSource = selectedGroup.Diagnostics;

            // For example, SourceType "Formula", Name "Total", 2 errors and 1 warning gives
            // "FORMULA Total  -  2 ERROR(S), 1 WARNING(S)".
            lblDetailsHeading.Text = $"{selectedGroup.SourceType.ToUpper()} {selectedGroup.Name}  -  {selectedGroup.ErrorCount} ERROR(S), {selectedGroup.WarningCount} WARNING(S)";

            btnEdit.Content = "Edit " + selectedGroup.SourceType;
            btnEdit.IsEnabled = true;
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            var selectedGroup = dgSources.SelectedItem as FormulaDiagnosticGroup;

            if (selectedGroup == null)
                return;

            // Must be set before DialogResult, because setting DialogResult closes a dialog
            // window.
            SourceToEdit = selectedGroup;

            DialogResult = true;
        }

        private void copyDiagnosticCommand_Click(object sender, RoutedEventArgs e)
        {
            var diagnostic = dgDiagnostics.SelectedItem as FormulaDiagnostic;

            if (diagnostic == null) return;

            Clipboard.SetText($"{diagnostic.Severity} {diagnostic.Code} {diagnostic.Location} : {diagnostic.Description}");
        }

        private void btnCopyAll_Click(object sender, RoutedEventArgs e)
        {
            var builder = new StringBuilder();

            foreach (var sourceGroup in diagnosticGroups)
            {
                builder.AppendLine($"{sourceGroup.SourceType} {sourceGroup.Name} : {sourceGroup.ErrorCount} error(s), {sourceGroup.WarningCount} warning(s)");

                // Diagnostics are listed from the highest Severity value to the lowest, each
                // indented under its group's summary line.
                foreach (var diagnostic in sourceGroup.Diagnostics.OrderByDescending(p => p.Severity))
                {
                    builder.AppendLine($"    {diagnostic.Severity} {diagnostic.Code} {diagnostic.Location} : {diagnostic.Description}");
                }

                // A blank line separates one group from the next in the report.
                builder.AppendLine();
            }

            Clipboard.SetDataObject(builder.ToString());
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
