using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.Fedex;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.CarrierApi.FedEx.V1.Request.Ship;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Shippers.FedEx
{
    /// <summary>
    /// Automated FedEx shipping through the FedEx API: one shipment for all parcels, tracking numbers and
    /// charges into the ship result, labels saved under AppData/Reports/Output, results reported.
    /// </summary>
    public class FedExApiShipper : Shipper
    {
        public string labelFolder = Path.Combine(AppContext.BaseDirectory, "AppData", "Reports", "Output");
        private ShipResponseModel shipResponse;

        public FedExApiShipper(ShipRequest shipRequest, Dispatcher dispatcher = null) : base(shipRequest, dispatcher)
        {
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            try
            {
                var api = CreateApi();
                var information = shipRequest.ShipmentInformation;
                var fedexShipmentInformation = new FedexShipmentInformationModel
                {
                    ServiceType = string.IsNullOrWhiteSpace(shipRequest.CarrierService?.ApiServiceId) ? information.ServiceCode : shipRequest.CarrierService.ApiServiceId,
                    PackagingType = PackagingType.YOUR_PACKAGING,
                    PickupType = PickupType.USE_SCHEDULED_PICKUP,
                    FreightPaymentType = GetFreightPaymentType(information.CarrierFreightPayTerms),
                    FreightPaymentAccount = information.FreightPayAccount,
                    LabelOutputType = LabelOutputType.ZPLII,
                    LabelStockType = LabelStockType.STOCK_4X6,
                    ShipDateTime = DateTime.TryParse(information.ShipDate, out DateTime shipDate) ? shipDate : DateTime.Today
                };

                var request = api.CreateShipmentRequest(ApiShipperModels.From(shipRequest), ApiShipperModels.To(shipRequest),
                    ApiShipperModels.Parcels(shipRequest), fedexShipmentInformation);
                shipRequest.CarrierApiRequestModel = request;
                ActionFormulaHelper.Execute(ActionFormulaType.PreCarrierApiShipment, shipRequest);
                if (shipRequest.IsCancelled)
                {
                    return false;
                }

                shipResponse = api.Ship(shipRequest.CarrierApiRequestModel as ProcessShipmentRequest ?? request);
                if (!shipResponse.IsSuccess)
                {
                    shipRequest.ErrorMessage = "FedEx: " + shipResponse.Message;
                    LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                    return false;
                }

                for (int i = 0; i < shipResponse.ShipPackageResponse.Count && i < shipRequest.Parcels.Count; i++)
                {
                    var packageResponse = shipResponse.ShipPackageResponse[i];
                    shipRequest.Parcels[i].TrackingNumber = packageResponse.TrackingNumber;
                    shipRequest.Parcels[i].ParPublishedCharge = ToCharge(packageResponse.ShipmentCharges);
                    shipRequest.Parcels[i].ParNegRatesCharge = ToCharge(packageResponse.NegotiatedCharges ?? packageResponse.ShipmentCharges);
                    SaveLabel(packageResponse);
                }

                ReportResults(cancelShipment);
                shipRequest.ErrorMessage = null;
                shipped = true;
                return true;
            }
            catch (Exception ex)
            {
                shipRequest.ErrorMessage = "FedExApiShipper: " + ex.Message;
                LogHelper.LogMessage(ex.ToString(), "", "ShipToCarrier");
                return false;
            }
        }

        /// <summary>Cancels the shipment of the master tracking number with FedEx.</summary>
        public ShipResponseModel VoidShipment(string masterTrackingNumber)
        {
            return CreateApi().CancelShipment(new FedexTrackingCancelModel
            {
                TrackingNumber = masterTrackingNumber,
                DeletionControl = "DELETE_ALL_PACKAGES",
                SenderCountryCode = shipRequest.ShipFrom?.CountryCodeIso
            });
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = new ShipResult
            {
                ShipTo = shipRequest.ShipTo,
                Parcels = shipRequest.Parcels,
                ShipmentInformation = shipRequest.ShipmentInformation
            };

            double published = ToCharge(shipResponse.ShipmentCharges) ?? 0;
            double negotiated = ToCharge(shipResponse.NegotiatedRateCharges) ?? 0;
            dx.ShipmentInformation.ShipmentPublishedCharge = published;
            dx.ShipmentInformation.ShipmentNegotiatedCharge = negotiated > 0 ? negotiated : published;
            dx.ShipmentInformation.ErpFreightCharge = dx.ShipmentInformation.ShipmentNegotiatedCharge;
            dx.ShipmentInformation.ErpFreightCost = dx.ShipmentInformation.ShipmentPublishedCharge;
            CopyShipRequestFieldsIntoShipResult();
            dx.ShipmentInformation.MasterTrackingNumber = shipResponse.MasterTrackingNumber ?? dx.ShipmentInformation.MasterTrackingNumber;

            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
        }

        private static FedexShipApi CreateApi()
        {
            var fedex = Config.SystemSetup.CarrierOptions.FedEx;
            Enum.TryParse(fedex.Mode, out Mode mode);
            string accessToken = CarrierUtility.GetFedexApiAccessToken(fedex.ApiKey, fedex.Password, mode);
            if (string.IsNullOrWhiteSpace(accessToken))
            {
                throw new InvalidOperationException("FedEx OAuth: the API key and secret were refused.");
            }

            return new FedexShipApi(CarrierUtility.GetAccountNumber(EvlaVia.Common.Enums.Carriers.FedEx), accessToken, mode);
        }

        private static FreightPaymentType GetFreightPaymentType(string carrierFreightPayTerms)
        {
            if (carrierFreightPayTerms == Convert.ToInt32(FedExFreightPayTerms.BillRecipient).ToString()) return FreightPaymentType.RECIPIENT;
            if (carrierFreightPayTerms == Convert.ToInt32(FedExFreightPayTerms.ThirdParty).ToString()) return FreightPaymentType.THIRD_PARTY;
            if (carrierFreightPayTerms == Convert.ToInt32(FedExFreightPayTerms.FedexGroundCollect).ToString()) return FreightPaymentType.COLLECT;
            return FreightPaymentType.SENDER;
        }

        private static double? ToCharge(string charge)
        {
            return double.TryParse(charge, NumberStyles.Any, CultureInfo.InvariantCulture, out double value) ? value : (double?)null;
        }

        private void SaveLabel(ShipPackageResponseModel packageResponse)
        {
            if (packageResponse.ShippingLabel == null || packageResponse.ShippingLabel.Length == 0)
            {
                return;
            }

            ApiShipperModels.SaveLabel(labelFolder, packageResponse.TrackingNumber, packageResponse.ShippingLabel);
        }
    }
}
