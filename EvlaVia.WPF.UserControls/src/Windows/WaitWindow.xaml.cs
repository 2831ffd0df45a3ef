using System.Windows;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for WaitWindow.xaml
    /// </summary>
    public partial class WaitWindow : Window
    {
        #region Variables

        /// <summary>
        /// is Hide ShipStation Image
        /// </summary>
        public bool blHideShipStationImage;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// WaitWindow: initializes the wait window
        /// </summary>
        public WaitWindow()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Window_Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Topmost = true;
            this.lblLoadingText.Content = this.Title;

            if (this.blHideShipStationImage)
            {
                this.imgShipStation.Visibility = Visibility.Hidden;
            }
        }
        #endregion Events
    }
}
