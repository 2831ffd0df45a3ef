/*
 * Backs a borderless yes/no dialog. Yes ends it with DialogResult true, and No or the close image
 * end it with false. Setting DialogResult only works on a window opened with ShowDialog, which
 * then returns that value. Keyboard focus starts on Yes once the content has rendered.
 */
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.WPF.UserControls.Prompts.Views
{
    /// <summary>
    /// Interaction logic for EvlaViaConfirmationBoxView.xaml
    /// </summary>
    internal partial class EvlaViaConfirmationBoxView : Window
    {
        internal EvlaViaConfirmationBoxView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no title bar, a left press anywhere on the window drags it. The state check guards
        /// DragMove, which needs the left button to be down.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Begin dragging the window
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_ContentRendered(object sender, System.EventArgs e)
        {
            btnYes.Focus();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
