/*
 * A modal dialog that collects a search string, a replacement string and match-case and whole-word
 * options, which the caller reads through the public properties after the dialog returns true.
 * Submit and Replace All both require search text and differ only in the IsReplaceAll flag. Cancel
 * and the close image return false.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    public partial class FindAllWindow : System.Windows.Window
    {
        public FindAllWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by the two submit handlers just before closing, so it means something only when
        /// DialogResult is true.
        /// </summary>
        public bool IsReplaceAll { get; private set; } = false;
        public string SearchText => txtSearch.Text;
        public string ReplaceText => txtReplace.Text;
        /// <summary>
        /// IsChecked is nullable, and null is read as unchecked.
        /// </summary>
        public bool MatchCase => chkMatchCase.IsChecked.GetValueOrDefault();
        public bool MatchWholeWord => chkMatchWholeWord.IsChecked.GetValueOrDefault();

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // drag the window
            this.DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With null the position is taken relative to the window. Each range tests one axis
            // only, so a press anywhere in those column or row bands starts a drag.
            var position = e.GetPosition(null);
            if ((0 <= position.X && position.X <= 15) ||
                (1165 <= position.X && position.X <= 1183) ||
                (840 <= position.Y && position.Y <= 856))
            {
                // drag the window
                this.DragMove();
                return;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtSearch.Focus();
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty string is rejected, so whitespace-only search text passes.
            if (txtSearch.Text == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Search key", "", MessageBoxButton.OK, MessageBoxImage.Error);
                txtSearch.Focus();
                return;
            }

            IsReplaceAll = false;
            // The caller tells submit from replace-all only by IsReplaceAll, since both return
            // true.
            DialogResult = true;
            Close();
        }

        private void btnReplaceAll_Click(object sender, RoutedEventArgs e)
        {
            if (txtSearch.Text == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Search key", "", MessageBoxButton.OK, MessageBoxImage.Error);
                txtSearch.Focus();
                return;
            }

            IsReplaceAll = true;
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
