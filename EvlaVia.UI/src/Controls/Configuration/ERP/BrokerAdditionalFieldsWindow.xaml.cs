using System.Windows;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// The broker's name, contact, phone and email (the notify-broker fields of the international documents) beside
    /// the broker address of the international configuration.
    /// </summary>
    public partial class BrokerAdditionalFieldsWindow : Window
    {
        public BrokerAdditionalFieldsWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var broker = Config.ERP.International.BrokerAddress;
            cbxName.SetSelectedItemFromValue(broker.Name);
            cbxContact.SetSelectedItemFromValue(broker.Contact);
            cbxPhone.SetSelectedItemFromValue(broker.Phone);
            cbxEmail.SetSelectedItemFromValue(broker.Email);
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            var broker = Config.ERP.International.BrokerAddress;
            broker.Name = cbxName.GetValueFromSelectedHierarchy();
            broker.Contact = cbxContact.GetValueFromSelectedHierarchy();
            broker.Phone = cbxPhone.GetValueFromSelectedHierarchy();
            broker.Email = cbxEmail.GetValueFromSelectedHierarchy();
            EvlaViaMessageBox.Show("Broker additional address fields have been saved successfully.");
            Close();
        }
    }
}
