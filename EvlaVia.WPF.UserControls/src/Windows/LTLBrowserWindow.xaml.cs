using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for LTLBrowserWindow.xaml
    /// </summary>
    public abstract partial class LTLBrowserWindow : Window
    {
        public Action NavigationCompleted { get; set; }
        public string PageSource { get; set; } = String.Empty;
        public LTLBrowserWindow()
        {
            InitializeComponent();
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight - 40;    //40 is the height of the taskbar

            if (this.Width >= 1600)
            {
                this.Width = SystemParameters.PrimaryScreenWidth * 0.9; // Adjusts the form size on large screens
            }
            this.tabControlBrowser.Height = this.Height - 140; //140 is the height of the tab controls
        }
        public DispatcherTimer Timer { get; set; }

        /// <summary>
        /// Task fot executing script
        /// </summary>
        /// <param name="script"></param>
        /// <returns></returns>
        public abstract Task ExecuteScript(string script);


        public Image CloseButton => this.imgClose;
        public TabItem TabResult => this.tabResult;
        public TabItem TabTransaction => this.tabTransaction;
        public TabItem TabLoadConfirmation => this.tabLoadConfirmation;
        public Button BackButton => this.btnBack;
        public Button ReloadButton => this.btnReload;
        public void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }
        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
        }
        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(null);
            if (position.X >= 0 && position.X <= this.Width - 80 && position.Y >= 3 && position.Y <= 30)
            {
                DragMove();
            }
        }
        /// <summary>
        /// Navigates to the previous page
        /// </summary>
        public abstract void NavigateToPreviousPage();
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            NavigateToPreviousPage();
        }
        /// <summary>
        /// Task for windows loaded
        /// </summary>
        protected abstract void WindowsLoaded();
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowsLoaded();
        }
        /// <summary>
        /// Url for the important pages
        /// </summary>
        public abstract string Url { get; set; }
        /// <summary>
        /// Url for the Result page
        /// </summary>
        public abstract string ResultUrl { get; set; }
        /// <summary>
        /// Url for Load confirmation page
        /// </summary>
        public abstract string LoadConfirmationUrl { get; set; }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.Timer != null)
            {
                this.Timer.Stop();
                this.Timer = null;
            }
        }

        private void btnReload_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Zooms the browser contents
        /// </summary>
        public abstract double Zoom { get; set; }

    }
}
