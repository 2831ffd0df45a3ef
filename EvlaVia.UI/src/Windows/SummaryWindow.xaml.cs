/*
 * Shows the errors and warnings collected by a diagnostics Process when the window loads. Each
 * entry gets its own ErrorDetailControl in the matching panel, and the headings show the counts.
 */
using EvlaVia.Library.Diagnostics;
using EvlaVia.UI.Controls.Shared;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for SummaryWindow.xaml
    /// </summary>
    public partial class SummaryWindow : Window
    {
        public SummaryWindow()
        {
            InitializeComponent();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A new Process is started on every load; its Errors and Warnings collections supply
            // both the headings and the detail rows.
            Process status = new Process();
            status.Start();
            lblErrors.Content = "Errors (" + status.Errors.Count.ToString() + ")";
            lblWarnings.Content = "Warnings (" + status.Warnings.Count.ToString() + ")";

            foreach (Library.Diagnostics.Error _error in status.Errors)
            {
                ErrorDetailControl errorDetail = new ErrorDetailControl();
                errorDetail.ShowError(_error.Description);
                spErrors.Children.Add(errorDetail);
            }

            // An empty warnings list gets a placeholder label instead; the errors panel has no
            // such placeholder and stays empty.
            if (status.Warnings.Count == 0)
            {
                Label lbl = new Label();
                lbl.Content = "There is no warning(s)";
                spWarnings.Children.Add(lbl);
            }

            // Warnings are shown with the same ErrorDetailControl that is used for errors.
            foreach (Library.Diagnostics.Warning _warning in status.Warnings)
            {
                ErrorDetailControl errorDetail = new ErrorDetailControl();
                errorDetail.ShowError(_warning.Description);
                spWarnings.Children.Add(errorDetail);
            }
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }
    }
}
