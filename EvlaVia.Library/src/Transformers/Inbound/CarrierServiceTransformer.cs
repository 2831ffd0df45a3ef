using System.Linq;
using EvlaVia.CarrierApi.Models;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Settles the carrier and its service of a ship request: from the carrier match of the order's ship via,
    /// or as the operator picks it in the carrier window or the rate shopping.
    /// </summary>
    public class CarrierServiceTransformer
    {
        private readonly CarrierMatchesRepository carrierMatchesRepository = new CarrierMatchesRepository();
        private readonly CarrierServicesRepository carrierServicesRepository = new CarrierServicesRepository();

        /// <summary>
        /// Marks the request for rate shopping when the rate shop is on and its qualifying formula holds, and,
        /// unless the operator overrides the carrier, takes carrier and service from the ship via's carrier
        /// match. A ship via without a match leaves the carrier Unknown.
        /// </summary>
        public void Transform(ShipRequest shipRequest)
        {
            var rateShop = Config.ERP.OrderOptions.OrderProcessing.RateShop;
            if (rateShop.IsEnabled && (string.IsNullOrWhiteSpace(rateShop.RateShopQualifyIf) || FormulaHelper.GetBooleanResult(rateShop.RateShopQualifyIf, shipRequest)))
            {
                shipRequest.IsRateShop = true;
            }

            if (shipRequest.IsCarrierOverride)
            {
                return;
            }

            string shipVia = shipRequest.ParentOrder?.ShipViaCode;
            CarrierMatch carrierMatch = string.IsNullOrWhiteSpace(shipVia) ? null : carrierMatchesRepository.GetByMatch(shipVia);
            CarrierService carrierService = carrierMatch == null ? null : carrierServicesRepository.GetCarrierServiceById(carrierMatch.CarrierService_Id);
            if (carrierService == null)
            {
                shipRequest.Carrier = Carriers.Unknown.ToString();
                return;
            }

            // The match may offer Saturday, Sunday or early delivery where its service does not, or withhold it.
            carrierService.IsOffersSatDelivery = carrierMatch.IsOffersSatDelivery ?? carrierService.IsOffersSatDelivery;
            carrierService.IsOffersSunDelivery = carrierMatch.IsOffersSunDelivery ?? carrierService.IsOffersSunDelivery;
            carrierService.IsEarlyAM = carrierMatch.IsEarlyAM ?? carrierService.IsEarlyAM;

            shipRequest.Carrier = carrierService.Carrier;
            SetCarrierService(shipRequest, carrierService, new PackagesRepository().GetAll().FirstOrDefault(p => p.Id == carrierMatch.Package_Id)?.PackageName);
        }

        /// <summary>The service the operator picked for the request's carrier, and its package type if any.</summary>
        public void SetCarrierService(ShipRequest shipRequest, CarrierService carrierService, string packageType)
        {
            shipRequest.CarrierService = carrierService;
            shipRequest.ShipmentInformation.ServiceCode = carrierService.ServiceCode;
            shipRequest.ShipmentInformation.ServiceName = carrierService.ServiceName;
            if (!string.IsNullOrWhiteSpace(packageType))
            {
                shipRequest.ShipmentInformation.PackagingType = packageType;
            }
        }

        /// <summary>
        /// The carrier and service of the rate the operator ships with; false when no carrier service of the
        /// setup has the rate's service code.
        /// </summary>
        public bool SetCarrierService(ShipRequest shipRequest, CarrierApiRateShopModel rate)
        {
            string destinationType = (shipRequest.IsInternational ? DestinationType.International : DestinationType.Domestic).ToString();
            CarrierService carrierService = carrierServicesRepository.GetByServiceCode(rate.ServiceCode, rate.Carrier, destinationType);
            if (carrierService == null)
            {
                shipRequest.ErrorMessage = $"No {rate.Carrier} service with the code {rate.ServiceCode} is set up.";
                return false;
            }

            shipRequest.Carrier = rate.Carrier;
            SetCarrierService(shipRequest, carrierService, null);
            return true;
        }
    }
}
