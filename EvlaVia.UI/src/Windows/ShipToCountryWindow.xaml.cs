/*
 * Modal dialog that asks the user to pick a country for a ship request and writes the choice into
 * that request when Save is pressed. The country list is loaded from the repository when the
 * window is built, and Save, Cancel and the close image end the dialog with true or false.
 */
using EvlaVia.Configuration.Entities;
using System.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration.Repository;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for ShipToCountryWindow.xaml
    /// </summary>
    public partial class ShipToCountryWindow : Window
    {
        private ShipRequest shipRequest = new ShipRequest();
        public ShipToCountryWindow(ShipRequest _shipRequest)
        {
            InitializeComponent();
            // The request passed in replaces the default one, so the selected country is written
            // into the caller's object.
            shipRequest = _shipRequest;
            CountryCodeRepository countryCodeRepository = new CountryCodeRepository();
            comboBoxCountryCode.ItemsSource = countryCodeRepository.GetAll();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Pressing Save with nothing selected shows an error and keeps the dialog open.
            if (comboBoxCountryCode.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select Country", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            shipRequest.CountryCode = comboBoxCountryCode.SelectedItem as CountryCode;
            this.DialogResult = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
