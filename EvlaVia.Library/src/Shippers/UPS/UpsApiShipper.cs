using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums.UPS;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1;
using EvlaVia.CarrierApi.UPS.V1.Response.Ship;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.SLC.Library.Helpers;
using Newtonsoft.Json;

namespace EvlaVia.Library.Shippers.UPS
{
    /// <summary>
    /// Automated UPS shipping through the UPS API: one shipment for all parcels, tracking numbers and
    /// charges into the ship result, labels saved under AppData/Reports/Output, results reported.
    /// </summary>
    public class UpsApiShipper : Shipper
    {
        public string labelFolder = Path.Combine(AppContext.BaseDirectory, "AppData", "Reports", "Output");
        private ShipmentResults shipmentResults;

        public UpsApiShipper(ShipRequest shipRequest, Dispatcher dispatcher = null) : base(shipRequest, dispatcher)
        {
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            try
            {
                ServiceResponse tokenResponse = OAuthCarrierHelper.GetAccessToken();
                if (!tokenResponse.IsSucceeded)
                {
                    throw new InvalidOperationException($"UPS OAuth, GetAccessToken: {tokenResponse.Message}");
                }

                string token = (tokenResponse.Message as EvlaVia.Common.Models.UPS.API.OAuthResponse).access_token;
                Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out Mode mode);
                var api = new UpsShipment(token, Config.SystemSetup.CarrierOptions.UPS.AccountNo, mode);

                var information = shipRequest.ShipmentInformation;
                var shipmentInformation = new UpsShipmentInformationModel
                {
                    FreightPaymentType = GetFreightPaymentType(information.CarrierFreightPayTerms),
                    FreightPayAccount = information.FreightPayAccount,
                    DescOfGoods = shipRequest.InternationalDocumentation?.DescOfGoods,
                    ReceiverPostalCode = shipRequest.ShipTo.PostalCode,
                    IsInternational = shipRequest.IsInternational,
                    Reference1 = information.Reference1,
                    Reference2 = information.Reference2,
                    LabelOutputType = LabelOutputType.ZPL
                };
                if (DateTime.TryParse(information.ShipDate, out DateTime shipDate))
                {
                    shipmentInformation.ShipDateTime = shipDate;
                }

                var root = api.CreateShipmentRequestRoot(ApiShipperModels.From(shipRequest), ApiShipperModels.To(shipRequest),
                    ApiShipperModels.Parcels(shipRequest), shipmentInformation, null, null, information.ServiceCode);
                shipRequest.CarrierApiRequestModel = root;
                ActionFormulaHelper.Execute(ActionFormulaType.PreCarrierApiShipment, shipRequest);
                if (shipRequest.IsCancelled)
                {
                    return false;
                }

                ServiceResponse response = api.Ship(shipRequest.CarrierApiRequestModel as EvlaVia.CarrierApi.UPS.V1.Request.Ship.ShipmentRequestRoot ?? root);
                if (!response.IsSucceeded)
                {
                    shipRequest.ErrorMessage = "UPS: " + response.Message;
                    LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                    return false;
                }

                shipmentResults = JsonConvert.DeserializeObject<ShipmentResponseRoot>(response.Message.ToString()).ShipmentResponse.ShipmentResults;
                for (int i = 0; i < shipmentResults.PackageResults.Count && i < shipRequest.Parcels.Count; i++)
                {
                    shipRequest.Parcels[i].TrackingNumber = shipmentResults.PackageResults[i].TrackingNumber;
                    SaveLabel(shipmentResults.PackageResults[i]);
                }

                ReportResults(cancelShipment);
                shipRequest.ErrorMessage = null;
                shipped = true;
                return true;
            }
            catch (Exception ex)
            {
                shipRequest.ErrorMessage = "UpsApiShipper: " + ex.Message;
                LogHelper.LogMessage(ex.ToString(), "", "ShipToCarrier");
                return false;
            }
        }

        public ServiceResponse VoidShipment(string masterTrackingNumber)
        {
            ServiceResponse tokenResponse = OAuthCarrierHelper.GetAccessToken();
            if (!tokenResponse.IsSucceeded)
            {
                return tokenResponse;
            }

            string token = (tokenResponse.Message as EvlaVia.Common.Models.UPS.API.OAuthResponse).access_token;
            Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out Mode mode);
            return new UpsShipment(token, Config.SystemSetup.CarrierOptions.UPS.AccountNo, mode)
                .Void(masterTrackingNumber, new System.Collections.Generic.List<string> { masterTrackingNumber });
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = new ShipResult
            {
                ShipTo = shipRequest.ShipTo,
                Parcels = shipRequest.Parcels,
                ShipmentInformation = shipRequest.ShipmentInformation
            };

            double.TryParse(shipmentResults.ShipmentCharges?.TotalCharges?.MonetaryValue, NumberStyles.Any, CultureInfo.InvariantCulture, out double published);
            double negotiated = published;
            double.TryParse(shipmentResults.NegotiatedRateCharges?.TotalCharge?.MonetaryValue, NumberStyles.Any, CultureInfo.InvariantCulture, out negotiated);
            dx.ShipmentInformation.ShipmentPublishedCharge = published;
            dx.ShipmentInformation.ShipmentNegotiatedCharge = negotiated > 0 ? negotiated : published;
            dx.ShipmentInformation.ErpFreightCharge = dx.ShipmentInformation.ShipmentNegotiatedCharge;
            dx.ShipmentInformation.ErpFreightCost = dx.ShipmentInformation.ShipmentPublishedCharge;
            CopyShipRequestFieldsIntoShipResult();
            dx.ShipmentInformation.MasterTrackingNumber = shipmentResults.ShipmentIdentificationNumber ?? dx.ShipmentInformation.MasterTrackingNumber;

            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
        }

        private static FreightPaymentType GetFreightPaymentType(string carrierFreightPayTerms)
        {
            switch (carrierFreightPayTerms)
            {
                case nameof(UPSFreightPayTerms.REC): return FreightPaymentType.Recipient;
                case nameof(UPSFreightPayTerms.TP): return FreightPaymentType.ThirdParty;
                case nameof(UPSFreightPayTerms.CB): return FreightPaymentType.Consignee;
                default: return FreightPaymentType.Sender;
            }
        }

        private void SaveLabel(PackageResult packageResult)
        {
            string image = packageResult.ShippingLabel?.GraphicImage;
            if (string.IsNullOrWhiteSpace(image))
            {
                return;
            }

            ApiShipperModels.SaveLabel(labelFolder, packageResult.TrackingNumber, Convert.FromBase64String(image));
        }
    }
}
