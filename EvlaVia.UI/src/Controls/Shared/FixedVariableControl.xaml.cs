using System.Windows;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Shared
{
    /// <summary>
    /// A setting that is either a fixed text (txtFixed, or txtFixedPassword once ShowPasswordField is called) or a variable picked in cmbVariable.
    /// </summary>
    public partial class FixedVariableControl : UserControl
    {
        public FixedVariableControl()
        {
            InitializeComponent();
        }

        private void Mode_Changed(object sender, RoutedEventArgs e)
        {
            if (cmbVariable == null) return;
            bool isFixed = rdbtnFixed.IsChecked == true;
            txtFixed.IsEnabled = txtFixedPassword.IsEnabled = isFixed;
            cmbVariable.IsEnabled = !isFixed;
        }

        public void SetTextBoxMaxLength(int maxLength)
        {
            txtFixed.MaxLength = txtFixedPassword.MaxLength = maxLength;
        }

        public void SetTextBoxHeight(double height)
        {
            txtFixed.Height = height;
            txtFixed.AcceptsReturn = true;
            txtFixed.TextWrapping = TextWrapping.Wrap;
        }

        public void ShowPasswordField()
        {
            txtFixed.Visibility = Visibility.Collapsed;
            txtFixedPassword.Visibility = Visibility.Visible;
        }
    }
}
