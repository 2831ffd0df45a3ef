/*
 * Confirmation dialog that exposes both buttons so the caller can attach its own handlers; the
 * close image ends a ShowDialog call with a false result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for ConfirmationWindow.xaml
    /// </summary>
    public partial class ConfirmationWindow : Window
    {
        public Button CompleteTransactionButton => this.btnCompleteTransaction;
        public Button CancelTransactionButton => this.btnCancelTransaction;

        public ConfirmationWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the button state is checked
            // before the window is dragged.
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        public void btnCancelTransaction_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            Close();
        }

    }
}
