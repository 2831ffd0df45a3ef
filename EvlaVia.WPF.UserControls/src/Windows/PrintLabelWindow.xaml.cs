/*
 * Dialog that asks for a label quantity: typed text is filtered through
 * Utils.IsIntegerTextAllowed, OK is enabled only while the box parses as a non-negative int, and
 * OK or the close image end ShowDialog with true or false, after which the caller reads Qty.
 */
using EvlaVia.Helpers;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for PrintLabelWindow.xaml
    /// </summary>
    public partial class PrintLabelWindow : Window
    {
        public int Qty
        {
            get
            {
                int qty;
                // Text that fails to parse, such as an empty box, leaves qty at 0, so the getter
                // returns 0 rather than throwing.
                int.TryParse(txtQty.Text, out qty);
                return qty;
            }
            set { txtQty.Text = value.ToString(); }
        }

        public PrintLabelWindow()
        {
            InitializeComponent();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void TextBoxInteger_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtQty.Focus();
        }

        private void txtQty_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // OK is disabled first so that any text failing the check below, such as "-3" or an
            // overflowing "99999999999", leaves it off.
            btnOK.IsEnabled = false;
            int qty;
            if (int.TryParse(txtQty.Text, out qty)
                && qty >= 0)
            {
                btnOK.IsEnabled = true;
            }
        }
    }
}
