using System.Collections.Generic;
using System.Collections.ObjectModel;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.UI.Controls.Configuration.Carrier
{
    /// <summary>
    /// What the carrier services page binds: the ship-via matches of a carrier and the services and packages they can map to.
    /// </summary>
    public class ServicesViewModel
    {
        public ObservableCollection<CarrierMatchModel> CarrierMatches { get; set; } = new ObservableCollection<CarrierMatchModel>();
        public List<CarrierService> CarrierServices { get; set; } = new List<CarrierService>();
        public List<Package> Packages { get; set; } = new List<Package>();

        public ServicesViewModel()
        {
        }

        public ServicesViewModel(string carrierName)
        {
            CarrierMatches = new ObservableCollection<CarrierMatchModel>(new CarrierMatchesRepository().GetByCarrier(carrierName));
            CarrierServices = new CarrierServicesRepository().GetByCarrier(carrierName);
            Packages = new PackagesRepository().GetAll();
        }
    }
}
