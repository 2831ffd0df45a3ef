/*
 * Backs a borderless data-entry dialog whose formGrid starts empty in the markup, so its fields
 * are added at run time. Save closes with DialogResult true only when no EvlaViaTextBox in the
 * grid reports IsInvalid. Cancel and the close image close with false.
 */
using EvlaVia.WPF.UserControls.Prompts.Controls;
using System.Windows;


namespace EvlaVia.WPF.UserControls.Prompts.Views
{
    /// <summary>
    /// Interaction logic for EvlaViaInputFormView.xaml
    /// </summary>
    public partial class EvlaViaInputFormView : Window
    {
        public EvlaViaInputFormView()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only direct children of formGrid are checked. The loop stops at the first invalid
            // box, whose IsInvalid getter has already made its border red and focused it. The
            // dialog stays open, and later boxes are not checked.
            if (formGrid.Children?.Count > 0)
            {
                foreach (var c in formGrid.Children)
                {
                    if (c is EvlaViaTextBox evlaViaTextBox)
                    {
                        if (evlaViaTextBox.IsInvalid)
                        {
                            return;
                        }
                    }
                }
            }

            DialogResult = true;
            Close();
        }

        private void imgClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// The title label is the drag handle because the window has no title bar.
        /// </summary>
        private void OnDragMoveWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
