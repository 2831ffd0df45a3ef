/*
 * Hosts a Windows Forms PropertyGrid inside a WPF window to show and edit the object passed to the
 * constructor; the window can be minimized, closed, or dragged while the left button is held.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for PropertyGridWidow.xaml
    /// </summary>
    public partial class PropertyGridWidow : Window
    {
        /// <summary>
        /// The as-cast gives null if the host's child is not a PropertyGrid.
        /// </summary>
        public PropertyGrid PropertyGrid => this.windowsFormHost.Child as PropertyGrid;
        public object Object { get; set; }

        public PropertyGridWidow(object obj)
        {
            Object = obj;
            InitializeComponent();
            // This runs after InitializeComponent because the host control, and so the grid, is
            // only created there.
            PropertyGrid.SelectedObject = Object;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
