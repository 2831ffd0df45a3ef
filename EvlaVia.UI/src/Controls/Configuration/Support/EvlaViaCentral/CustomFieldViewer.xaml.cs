/*
 * Shows a formula name and its text in a draggable window, with a heading label above them. The
 * constructor fills the label and both text boxes, and the window closes from either the close
 * image or the close button.
 */
using EvlaVia.Configuration.Repository;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for CustomFieldViewer.xaml
    /// </summary>
    public partial class CustomFieldViewer : Window
    {
        private readonly FormulaRepository formulaRepository = new FormulaRepository();
        private readonly EODCustomFieldRepository eodCustomFieldRepository = new EODCustomFieldRepository();
        public CustomFieldViewer(string formulaName, string formulaText, string heading = "Formula")
        {
            InitializeComponent();
            // A colon is appended to the heading, so the default heading "Formula" displays as
            // "Formula:".
            lblHeading.Content = $"{heading}:";
            txtFormula.Text = formulaName;
            txtContent.Text = formulaText;
        }
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is actually down, so the drag only starts
            // while the button is pressed.
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
