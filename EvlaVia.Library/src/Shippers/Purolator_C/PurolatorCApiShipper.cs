/*
 * Sends one shipment to Purolator through its API and records the carrier's answer on the request.
 * ShipToCarrier copies the sender, recipient and parcels from shipRequest into carrier models,
 * builds shipment settings and credentials from configuration, runs the before-sending action
 * formula, and then calls Ship. On success, ReportResults copies the tracking numbers and charges
 * held in the shipResponse field onto a ShipResult and hands it to resultsReporter, so it must run
 * after a successful Ship. Failed responses and exceptions set shipRequest.ErrorMessage and make
 * ShipToCarrier return false.
 */
using EvlaVia.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.PurolatorC.ShipWebReference;
using EvlaVia.CarrierApi.PurolatorC.V1;
using static EvlaVia.Common.Enums.FormulaType;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.Purolator_C
{
    public class PurolatorCApiShipper : Shipper
    {
        /// <summary>
        /// Filled by ShipToCarrier and read by ReportResults; reset to an empty model at the start
        /// of each ShipToCarrier call.
        /// </summary>
        private ShipResponseModel shipResponse;
        /// <summary>
        /// Passed as the shipment's FromOnLabelIndicator; no code in this class changes it from
        /// true.
        /// </summary>
        private bool fromOnLabelIndicator = true;

        public PurolatorCApiShipper(ShipRequest shipRequest, Dispatcher dispatcher = null) : base(shipRequest, dispatcher)
        {
        }

        /// <summary>
        /// Returns true only when Ship reports success and ReportResults completes; cancellation by
        /// the action formula, a failed response or any exception returns false. The cancelShipment
        /// event is only handed on to ReportResults.
        /// </summary>
        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            try
            {
                // Tags the request with the API source; it is set first, so it is already in place
                // if any later step throws.
                shipRequest.Source = AutoShipmentFailedSource.API.ToString();
                shipResponse = new ShipResponseModel();

                ShipFromModel shipFromAddressModel = new ShipFromModel();
                ShipToModel shipToAddressModel = new ShipToModel();
                List<ParcelModel> parcelModels = new List<ParcelModel>();

                SLShipFrom shipFrom = shipRequest.ShipFrom;
                ShipTo shipTo = shipRequest.ShipTo;

                // Populates the sender address model.
                shipFromAddressModel.Address1 = shipFrom.Address1;
                shipFromAddressModel.Address2 = shipFrom.Address2;
                shipFromAddressModel.Address3 = shipFrom.Address3;
                shipFromAddressModel.City = shipFrom.City;
                shipFromAddressModel.StateProvinceCounty = shipFrom.StateProvinceCounty;
                shipFromAddressModel.PostalCode = shipFrom.PostalCode;
                shipFromAddressModel.CountryCodeIso = shipFrom.CountryCodeIso;
                shipFromAddressModel.Telephone = shipFrom.Telephone;
                shipFromAddressModel.Company = shipFrom.Company;
                shipFromAddressModel.Attention = shipFrom.Attention;

                // Populates the recipient address model.
                shipToAddressModel.Address1 = shipTo.Address1;
                shipToAddressModel.Address2 = shipTo.Address2;
                shipToAddressModel.Address3 = shipTo.Address3;
                shipToAddressModel.City = shipTo.City;
                shipToAddressModel.StateProvinceCounty = shipTo.StateProvinceCounty;
                shipToAddressModel.PostalCode = shipTo.PostalCode;
                shipToAddressModel.CountryCodeIso = shipTo.CountryCodeIso;
                shipToAddressModel.Telephone = shipTo.Telephone;
                shipToAddressModel.Company = shipTo.Company;
                shipToAddressModel.Attention = shipTo.Attention;
                shipToAddressModel.IsResidential = shipTo.IsResidential;

                // One ParcelModel per request parcel, in the same order; ReportResults later
                // matches package responses back to shipRequest.Parcels by that position.
                foreach (var parcel in shipRequest.Parcels)
                {
                    ParcelModel parcelModel = new ParcelModel();
                    parcelModel.ParActualWeight = parcel.ParActualWeight;

                    parcelModel.Length = parcel.Length;
                    parcelModel.Width = parcel.Width;
                    parcelModel.Height = parcel.Height;

                    parcelModel.Reference1 = parcel.Reference1;
                    parcelModel.Reference2 = parcel.Reference2;
                    parcelModel.Reference3 = parcel.Reference3;
                    parcelModel.Reference4 = parcel.Reference4;
                    parcelModel.Reference5 = parcel.Reference5;

                    parcelModels.Add(parcelModel);
                }

                PurolatorShipmentInformationModel shipModel = new PurolatorShipmentInformationModel();

                // An empty or unparseable ShipDate falls back to the current local time; for
                // example, a ShipDate of "tomorrow" fails TryParse, so the shipment is dated
                // DateTime.Now.
                if(DateTime.TryParse(shipRequest.ShipmentInformation.ShipDate, out DateTime shipDate))
                {
                    shipModel.ShipDateTime = shipDate;
                }
                else
                {
                    shipModel.ShipDateTime = DateTime.Now;
                }

                shipModel.FromOnLabelIndicator = fromOnLabelIndicator;
                // GetFreightPaymentType maps the terms string to the carrier enum, defaulting to
                // ClickAndShip.
                shipModel.FreightPaymentType = GetFreightPaymentType(shipRequest.ShipmentInformation.FreightPayTerms);

                // The payer's account number is sent only for Recipient, SpecificAccount and
                // ThirdParty terms; for any other terms FreightPaymentAccount stays unset.
                if (shipRequest.ShipmentInformation.FreightPayTerms == FreightPayTerms.Recipient.ToString() ||
                    shipRequest.ShipmentInformation.FreightPayTerms == FreightPayTerms.SpecificAccount.ToString() ||
                    shipRequest.ShipmentInformation.FreightPayTerms == FreightPayTerms.ThirdParty.ToString())
                {
                    shipModel.FreightPaymentAccount = shipRequest.ShipmentInformation.FreightPayAccount;
                }

                // Every shipment sent by this class uses the PurolatorExpress service type.
                shipModel.ServiceType = "PurolatorExpress";
                shipModel.DeliveryInstructions = shipRequest.ShipmentInformation.SpecialInstructionsForDelivery;

                // The API key, password and mode come from the carrier options, while the billing
                // account is read from the special-service freight payment terms settings.
                string shippingKey = Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey;
                string password = Config.SystemSetup.CarrierOptions.PurolatorC.Password;
                string accountNumber = Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillingAccount;
                // A missing or unrecognized Mode setting falls back to Mode.Demo instead of
                // failing.
                Mode mode = Enum.TryParse<Mode>(Config.SystemSetup.CarrierOptions.PurolatorC.Mode, out var res) ? res : Mode.Demo;

                var purolatorShipApi = new PurolatorShipApi(shippingKey: shippingKey, password: password, mode: mode, accountNumber: accountNumber);

                CreateShipmentRequestContainer createShipmentRequest = purolatorShipApi.CreateShipmentRequest(shipFromAddressModel, shipToAddressModel, parcelModels, shipModel);
                // The container is stored on the request before the action formula runs, and the
                // same variable is the one later passed to Ship.
                shipRequest.CarrierApiRequestModel = createShipmentRequest;

                ActionFormulaHelper.Execute(ActionFormulaType.BeforeSendingShipmentPurolator, shipRequest);

                // If the request is flagged cancelled after the formula runs, the method returns
                // false before the carrier is contacted and without setting an error message.
                if (shipRequest.IsCancelled)
                {
                    return false;
                }

                shipResponse = purolatorShipApi.Ship(createShipmentRequest);

                if (!shipResponse.IsSuccess)
                {
                    shipRequest.ErrorMessage = shipResponse.Message.ToString();

                    // Writes the JSON request to a per-order file under the application's Logs
                    // folder; for example, sales order SO100 with Id 7 gives
                    // Logs\RequestJson_SO100_7.txt.
                    string logFileName = AppDomain.CurrentDomain.BaseDirectory + "Logs\\RequestJson_" + shipRequest.ParentOrder.SalesOrder + "_" + shipRequest.Id.ToString() + ".txt";
                    LogHelper.LogError(shipResponse.JsonRequest.ToString(), logFileName);
                    LogHelper.LogMessage("PurolatorCApiShipper is failed: " + shipResponse.Message, source: "ShipToCarrier");
                    return false;
                }

                // Runs inside the try, so an exception while reporting results also ends in the
                // catch and a false return.
                ReportResults(cancelShipment);
            }
            catch (Exception ex)
            {
                // Any exception from mapping, the carrier call or reporting is recorded with this
                // prefix, and the full exception text is logged.
                shipRequest.ErrorMessage = "PurolatorCApiShipper: " + ex.Message;
                LogHelper.LogMessage(ex.ToString(), source: "ShipToCarrier");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds the ShipResult from the request's address, parcels and shipment information,
        /// overlays the carrier's tracking number and charges, and then passes it to
        /// resultsReporter along with the dispatcher.
        /// </summary>
        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            ShipResult shipResult = new ShipResult();
            shipResult.ShipTo = shipRequest.ShipTo;
            shipResult.Parcels = shipRequest.Parcels;
            shipResult.ShipmentInformation = shipRequest.ShipmentInformation;

            shipResult.ShipmentInformation.MasterTrackingNumber = shipResponse.MasterTrackingNumber;

            // Charges arrive as strings; a value that does not parse leaves the existing charge
            // untouched.
            if (double.TryParse(shipResponse.ShipmentCharges, out double shipmentCharges))
            {
                shipResult.ShipmentInformation.ShipmentPublishedCharge = shipmentCharges;
            }

            if (double.TryParse(shipResponse.NegotiatedRateCharges, out double negotiatedRateCharges))
            {
                shipResult.ShipmentInformation.ShipmentNegotiatedCharge = negotiatedRateCharges;
            }
            // The ERP charge takes the negotiated amount and the ERP cost takes the published
            // amount, whichever values those fields hold after the parsing above.
            shipResult.ShipmentInformation.ErpFreightCharge = shipResult.ShipmentInformation.ShipmentNegotiatedCharge;
            shipResult.ShipmentInformation.ErpFreightCost = shipResult.ShipmentInformation.ShipmentPublishedCharge;

            // Package responses are matched to parcels by position: the nth package's tracking
            // number and charges go to the nth parcel. A response with more packages than the
            // request has parcels throws, and when called from ShipToCarrier that ends in its
            // catch.
            int count = 0;
            foreach (ShipPackageResponseModel shipPackageResponseModel in shipResponse.ShipPackageResponse)
            {
                shipResult.Parcels[count].TrackingNumber = shipPackageResponseModel.TrackingNumber;

                if (double.TryParse(shipPackageResponseModel.NegotiatedCharges, out double negotiatedCharges))
                {
                    shipResult.Parcels[count].ParNegRatesCharge = negotiatedCharges;
                }

                if (double.TryParse(shipPackageResponseModel.ShipmentCharges, out double shipmentCharges2))
                {
                    shipResult.Parcels[count].ParPublishedCharge = shipmentCharges2;
                }

                count++;
            }

            // Update ShippingRequest
            resultsReporter.ReportResults(shipRequest, shipResult, dispatcher);
        }

        /// <summary>
        /// Switches on the request's FreightPayTerms name: Recipient, ThirdParty and Consignee map
        /// to the matching carrier value, and any other value, null included, yields ClickAndShip.
        /// </summary>
        private FreightPaymentType GetFreightPaymentType(string freightPayTerms)
        {
            FreightPaymentType freightPaymentType = FreightPaymentType.ClickAndShip;
            switch (shipRequest.ShipmentInformation.FreightPayTerms)
            {
                case nameof(FreightPayTerms.Recipient):
                    freightPaymentType = FreightPaymentType.Recipient;
                    break;
                case nameof(FreightPayTerms.ThirdParty):
                    freightPaymentType = FreightPaymentType.ThirdParty;
                    break;
                case nameof(FreightPayTerms.Consignee):
                    freightPaymentType = FreightPaymentType.Consignee;
                    break;
                default:
                    break;
            }
            return freightPaymentType;
        }
    }
}
