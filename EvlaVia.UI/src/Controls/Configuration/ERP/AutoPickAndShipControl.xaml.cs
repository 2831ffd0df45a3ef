using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// The packages (description, weight and dimensions) that auto pick and ship puts on an order; its host saves them.
    /// </summary>
    public partial class AutoPickAndShipControl : UserControl
    {
        private readonly AutoPickAndShipRepository repository = new AutoPickAndShipRepository();
        private ObservableCollection<AutoPickAndShip> packages = new ObservableCollection<AutoPickAndShip>();

        public AutoPickAndShipControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            packages = new ObservableCollection<AutoPickAndShip>(repository.GetAll());
            dgAutoPickAndShip.ItemsSource = packages;
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!(dgAutoPickAndShip.SelectedItem is AutoPickAndShip package))
                return;
            if (package.Id != 0 && !Config.IsConfigurationAccess && new Windows.PasswordProtectionWindow("CustomerCofig").ShowDialog() != true)
                return;
            if (package.Id != 0)
                repository.Delete(package.Id);
            packages.Remove(package);
        }

        /// <summary>Writes the rows: new ones are added, the others updated.</summary>
        public void Save()
        {
            dgAutoPickAndShip.CommitEdit(DataGridEditingUnit.Row, true);
            repository.UpdateAll(packages.Where(p => !string.IsNullOrWhiteSpace(p.Description)).ToList());
        }
    }
}
