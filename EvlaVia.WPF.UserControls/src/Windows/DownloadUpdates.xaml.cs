using System.Windows;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for DownloadUpdates.xaml
    /// </summary>
    public partial class DownloadUpdates : Window
    {
        public DownloadUpdates()
        {
            InitializeComponent();
        }
    }
}
