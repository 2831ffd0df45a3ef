/*
 * Backs the PurolatorC ship window: the shipment as PurolatorSampleDataFactory maps it from the ship
 * request, rated and shipped through the PurolatorC API with the account of the PurolatorC carrier
 * options, and the ship result made from it once shipped.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.PurolatorC.V1;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC
{
    public class EvlaViaConfigurationViewModel : INotifyPropertyChanged
    {
        private readonly ShipRequest shipRequest;
        private ConfigurationData configuration;

        public event PropertyChangedEventHandler PropertyChanged;

        public EvlaViaConfigurationViewModel(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            ResetToDefaults();
        }

        public ConfigurationData Configuration
        {
            get { return configuration; }
            set { configuration = value; OnPropertyChanged(); }
        }

        public void ResetToDefaults()
        {
            Configuration = PurolatorSampleDataFactory.MapDefaultConfiguration(shipRequest);
        }

        public RateResponseModel GetRatesRequest()
        {
            var api = CreateApi();
            return api.GetRates(api.CreateShipmentRequest(Configuration.ShipFrom, Configuration.ShipTo, Configuration.Parcel, Configuration.ShipmentInformation));
        }

        public ShipResponseModel ShipAndPrintRequest()
        {
            var api = CreateApi();
            return api.Ship(api.CreateShipmentRequest(Configuration.ShipFrom, Configuration.ShipTo, Configuration.Parcel, Configuration.ShipmentInformation));
        }

        public void UpdateParcelTrackingNumber(string sequenceNumber, string trackingNumber)
        {
            var parcel = Configuration.Parcel.FirstOrDefault(p => p.SequenceNumber == sequenceNumber);
            if (parcel != null)
            {
                parcel.TrackingNumber = trackingNumber;
            }
        }

        /// <summary>
        /// The ship result of the request: its ship-to and shipment, with the shipped parcels and their tracking numbers.
        /// </summary>
        public ShipResult MapShipResult()
        {
            var result = new ShipResult { ShipTo = shipRequest.ShipTo, ShipmentInformation = shipRequest.ShipmentInformation };
            result.ShipmentInformation.ShipDate = Configuration.ShipmentInformation.ShipDateTime.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            result.ShipmentInformation.NumberOfParcels = Configuration.Parcel.Count;
            foreach (var parcel in Configuration.Parcel)
            {
                result.Parcels.Add(new Parcel
                {
                    ParActualWeight = parcel.ParActualWeight,
                    Length = parcel.Length,
                    Width = parcel.Width,
                    Height = parcel.Height,
                    Reference1 = parcel.Reference1,
                    Reference2 = parcel.Reference2,
                    TrackingNumber = parcel.TrackingNumber
                });
            }
            return result;
        }

        private static PurolatorShipApi CreateApi()
        {
            var options = Config.SystemSetup.CarrierOptions.PurolatorC;
            return new PurolatorShipApi(options.ApiKey, options.Password, Enum.TryParse(options.Mode, out Mode mode) ? mode : Mode.Demo, options.UserToken,
                Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillingAccount);
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
