using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    public partial class ClassViewerWindow : Window
    {
        public ClassViewerWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// initializes a new instance of ClassViewerWindow
        /// </summary>
        /// <param name="evlaViaClass">EvlaVia Base Class</param>
        public ClassViewerWindow(EvlaViaClass evlaViaClass)
        {
            InitializeComponent();
            txtClassname.Text = evlaViaClass.ClassName;
            txtContent.Text = evlaViaClass.SourceCode;
            classId = (long)evlaViaClass.Id;
        }

        private long classId;
        private FormulaRepository formulaRepository = new FormulaRepository();

        #region Events

        /// <summary>
        /// Handles MouseLeftButtonDown event of the Window control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Handles MouseDown event of the imgClose control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Handles Loaded event of the Window control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            lblTitle.Text = (Owner.FindName("lblPageTitle") as Label).Content.ToString();
        }
        #endregion
    }
}
