/*
 * Fetches a Purolator order's status through the carrier's ShippingServicesV3 SOAP service and
 * turns the reply into a ShipResult, which is handed to ResultsReporter. ReportResults is the
 * entry point: it stores the request in a field, and GenerateShipResults then reads that field to
 * pick an API account and a client ID, calls GetOrderStatus, and copies charges, tracking numbers
 * and weights into the result. Live and Sandbox proxies are separate generated types, so the
 * lookup path holds them in dynamic variables and picks the pair named by the account's Mode.
 * IsConnect sends the same status call with given credentials to test a login, and CloseClient
 * shuts down every proxy after its single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;
using EvlaVia.Library.PurolatorService.Live;
using EvlaVia.Common.Enums;
using System.ServiceModel;

namespace EvlaVia.Library.Shippers.Purolator
{
    public class PurolatorUReader
    {
        /// <summary>
        /// Receives the finished ShipResult together with the request it answers.
        /// </summary>
        ResultsReporter resultsReporter = new ResultsReporter();

        /// <summary>
        /// Set by ReportResults before GenerateShipResults runs; ShipMethod and the parcel-weight
        /// loop read the request from here, so GenerateShipResults must not be called before it.
        /// </summary>
        ShipRequest shipRequest = new ShipRequest();

        ApiAccountRepository apiAccountRepository = new ApiAccountRepository();
        /// <summary>
        /// Reloaded from the repository on each lookup, so it holds only the Purolator accounts
        /// from the most recent call.
        /// </summary>
        List<ApiAccount> lstAccounts = new List<ApiAccount>();
        /// <summary>
        /// The account chosen by the last lookup; its Mode selects Live or Sandbox and its fields
        /// supply the credentials.
        /// </summary>
        ApiAccount apiAccount = new ApiAccount();

        /// <summary>
        /// The carrier, service name and service code on the result come from the request, not from
        /// Purolator's reply.
        /// </summary>
        public void ReportResults(ShipRequest shipRequest)
        {
            this.shipRequest = shipRequest;
            // Passed through so the lookup can decide whether the reply's charges are kept or
            // zeroed.
            var freightPayTerms = shipRequest.ShipmentInformation.FreightPayTerms;
            var shipResults = GenerateShipResults(shipRequest.ParentOrder.OrderId, freightPayTerms);
            shipResults.ShipmentInformation.Carrier = shipRequest.Carrier;
            shipResults.ShipmentInformation.ServiceName = shipRequest.CarrierService.ServiceName;
            shipResults.ShipmentInformation.ServiceCode = shipRequest.ShipmentInformation.ServiceCode;

            resultsReporter.ReportResults(shipRequest, shipResults, null);
        }

        /// <summary>
        /// Returns an empty ShipResult when there are no Purolator accounts, when the account index
        /// can't be used, or when the reply Status is not 0; an exception from the service call is
        /// not caught here and reaches the caller.
        /// </summary>
        private ShipResult GenerateShipResults(string OrderNumber, string FreightPayTerms)
        {
            string mode = string.Empty;
            ShipResult sr = new ShipResult();
            // The lookup key is the order number without leading zeros, a slash, then two
            // configuration values joined; for order "000123" it begins "123/".
            string key = OrderNumber.TrimStart(new Char[] { '0' }) + "/" + Config.License.CustomerPC.AID + Config.DefaultSettings.TIDInitialised;

            lstAccounts = apiAccountRepository.GetAll(EvlaVia.Common.Enums.Carriers.Purolator_C.ToString());

            if (lstAccounts.Count == 0) { return sr; }

            if (lstAccounts.Count == 1)
            { apiAccount = lstAccounts[0]; }
            else
            {
                // With several accounts, a configured formula is evaluated against the current
                // request to give a zero-based index into the list.
                string acc_index = FormulaHelper.GetStringResult(Config.Carrier.Purolator.PurolatorU.GeneralSetup.APIOptions.AccountIndex, shipRequest, null, null, true, null);

                int index;
                // A result that isn't an integer or lies outside 0 to Count-1 (for two accounts,
                // "2" or "-1") ends the lookup with an empty result rather than throwing.
                if (!int.TryParse(acc_index, out index) || index < 0 || index >= lstAccounts.Count)
                    return sr;

                apiAccount = lstAccounts[index];
            }
            mode = apiAccount.Mode;

            dynamic purolatorCredentials;
            dynamic purolatorShippingServicesV3;
            dynamic orderResponseV3;
            // Any Mode other than the Live name, including an empty one, falls through to the
            // Sandbox service.
            if (mode == PurolatorMode.Live.ToString())
            {
                purolatorCredentials = new EvlaVia.Library.PurolatorService.Live.CredentialInfo();
                purolatorShippingServicesV3 = new EvlaVia.Library.PurolatorService.Live.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Live");
                orderResponseV3 = new EvlaVia.Library.PurolatorService.Live.OrderResponseV3();
            }
            else
            {
                purolatorCredentials = new EvlaVia.Library.PurolatorService.Sandbox.CredentialInfo();
                purolatorShippingServicesV3 = new EvlaVia.Library.PurolatorService.Sandbox.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Sandbox");
                orderResponseV3 = new EvlaVia.Library.PurolatorService.Sandbox.OrderResponseV3();
            }

            purolatorCredentials.UserName = apiAccount.UserId;
            purolatorCredentials.Password = apiAccount.Password;

            string shippingMethod = ShipMethod(shipRequest);

            // LTL services take the client ID from Custom2 and every other service, including one
            // ShipMethod can't classify, from Custom1.
            if (shippingMethod == "LTL")
                purolatorCredentials.ClientID = apiAccount.Custom2;
            else
                purolatorCredentials.ClientID = apiAccount.Custom1;
            // The finally block closes the proxy whether or not GetOrderStatus throws.
            try
            {
                orderResponseV3 = purolatorShippingServicesV3.GetOrderStatus(purolatorCredentials, key);
            }
            finally
            {
                CloseClient(purolatorShippingServicesV3);
            }

            // The reply is serialized with the concrete type that matches the mode, because the
            // two generated response types differ.
            string resultsXML = (mode == PurolatorMode.Live.ToString()) ? Utils.SerializeObject(orderResponseV3, typeof(EvlaVia.Library.PurolatorService.Live.OrderResponseV3)) :
                Utils.SerializeObject(orderResponseV3, typeof(EvlaVia.Library.PurolatorService.Sandbox.OrderResponseV3));
            LogHelper.LogMessage("Purolator responses for Order: " + key + "\n" + resultsXML, "", "GenerateShipResults");

            if (orderResponseV3.Status == 0)
            {
                sr.ShipmentInformation.ParentOrderId = OrderNumber;
                sr.ShipmentInformation.LoadID = key;
                sr.ShipmentInformation.FreightPayTerms = FreightPayTerms;
                // The comparison ignores case, so "Prepaid" and "PREPAID" both keep the charge;
                // any other pay terms report all four shipment charges as 0.
                if (FreightPayTerms.ToLower() != "prepaid")
                {
                    sr.ShipmentInformation.ShipmentNegotiatedCharge = 0.00;
                    sr.ShipmentInformation.ShipmentPublishedCharge = 0.00;
                    sr.ShipmentInformation.ShipmentAndHandlingPublishedCharge = 0.00;
                    sr.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = 0.00;
                }
                else
                {
                    // Purolator returns a single total, so the negotiated, published and
                    // handling-inclusive charges all receive that same value.
                    sr.ShipmentInformation.ShipmentNegotiatedCharge = (double)orderResponseV3.TotalShipping;
                    sr.ShipmentInformation.ShipmentPublishedCharge = (double)orderResponseV3.TotalShipping;
                    sr.ShipmentInformation.ShipmentAndHandlingPublishedCharge = (double)orderResponseV3.TotalShipping;
                    sr.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = (double)orderResponseV3.TotalShipping;
                }
                sr.ShipmentInformation.InsuredValueCharge = 0.00;
                sr.ShipmentInformation.HandlingChargeFlatRate = 0.00;
                sr.ShipmentInformation.ShipRoundedWeight = 0.00;
                sr.ShipmentInformation.ShipActualWeight = 0.00;
                sr.ShipmentInformation.ShipDate = System.DateTime.Now.ToString();

                if (orderResponseV3.Packages != null && orderResponseV3.Packages.Length > 0)
                {
                    int i = 0;
                    // Packages are paired with request parcels by position; with three packages
                    // and two request parcels, the third parcel gets no actual weight.
                    foreach (var package in orderResponseV3.Packages)
                    {
                        Parcel p = new Parcel();
                        p.TrackingNumber = package.TrackingNumber;
                        p.ParPublishedCharge = (double)package.ShippingCharge;
                        // A weight is copied only when the request has a parcel at this position
                        // and that parcel's weight has a value.
                        if (i < shipRequest.Parcels.Count() && shipRequest.Parcels[i].ParActualWeight.HasValue)
                            p.ParActualWeight = shipRequest.Parcels[i].ParActualWeight.Value;
                        sr.Parcels.Add(p);
                        i = i + 1;
                    }
                    // The first package's tracking number serves as the master tracking number.
                    sr.ShipmentInformation.MasterTrackingNumber = orderResponseV3.Packages[0].TrackingNumber;

                    sr.ShipmentInformation.NumberOfParcels = sr.Parcels.Count;
                }
                // Only the first rate's ship method is used as the service type.
                if (orderResponseV3.Rates != null && orderResponseV3.Rates.Length > 0)
                {
                    sr.ShipmentInformation.ServiceType = orderResponseV3.Rates[0].ShipMethod;
                }
            }

            return sr;
        }

        /// <summary>
        /// Returns true when GetOrderStatus completes and the first returned message does not have
        /// Number 1; any exception, including a connection failure, is logged and returns false.
        /// </summary>
        public bool IsConnect(string userName, string password, string clientId, PurolatorMode mode)
        {
            try
            {
                if (mode == PurolatorMode.Sandbox)
                {
                    EvlaVia.Library.PurolatorService.Sandbox.CredentialInfo Credentials = new EvlaVia.Library.PurolatorService.Sandbox.CredentialInfo
                    {
                        UserName = userName,
                        Password = password,
                        ClientID = clientId
                    };

                    EvlaVia.Library.PurolatorService.Sandbox.ShippingServicesV3SoapClient purolatorShippingServicesV3 = new EvlaVia.Library.PurolatorService.Sandbox.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Sandbox");
                    EvlaVia.Library.PurolatorService.Sandbox.OrderResponseV3 orderResponseV3;
                    try
                    {
                        // A fixed key is queried only to check that the credentials are accepted;
                        // the order data in the reply is not used.
                        orderResponseV3 = purolatorShippingServicesV3.GetOrderStatus(Credentials, "Test-0001");
                    }
                    finally
                    {
                        CloseClient(purolatorShippingServicesV3);
                    }

                    // Only the first message is checked, and an empty message array counts as
                    // success.
                    if (orderResponseV3.Messages.Length != 0 && orderResponseV3.Messages[0].Number == 1) return false;
                }
                else
                {
                    EvlaVia.Library.PurolatorService.Live.CredentialInfo Credentials = new EvlaVia.Library.PurolatorService.Live.CredentialInfo
                    {
                        UserName = userName,
                        Password = password,
                        ClientID = clientId
                    };

                    EvlaVia.Library.PurolatorService.Live.ShippingServicesV3SoapClient purolatorShippingServicesV3 = new EvlaVia.Library.PurolatorService.Live.ShippingServicesV3SoapClient("ShippingServicesV3Soap_Live");
                    EvlaVia.Library.PurolatorService.Live.OrderResponseV3 orderResponseV3;
                    try
                    {
                        orderResponseV3 = purolatorShippingServicesV3.GetOrderStatus(Credentials, "Test-0001");
                    }
                    finally
                    {
                        CloseClient(purolatorShippingServicesV3);
                    }

                    if (orderResponseV3.Messages.Length != 0 && orderResponseV3.Messages[0].Number == 1) return false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error while testing Purolator connection: " + ex.Message, "", "IsConnect");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A faulted channel is aborted instead of closed, since Close on a faulted channel throws;
        /// if Close fails for another reason, Abort still releases the channel.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            if (client.State == CommunicationState.Faulted)
            {
                client.Abort();
                return;
            }
            try
            {
                client.Close();
            }
            catch (Exception)
            {
                client.Abort();
            }
        }

        /// <summary>
        /// The service name is tested in a fixed order, so a name containing both "GROUND" and
        /// "LTL" is classed as GROUND; a name matching none of the five words gives an empty
        /// string.
        /// </summary>
        private string ShipMethod(ShipRequest shipRequest)
        {
            string shipMethod = string.Empty;
            var s = shipRequest.ShipmentInformation;

            if (s.ServiceName.ToUpper().Contains("GROUND"))
                shipMethod = "GROUND";
            else if (s.ServiceName.ToUpper().Contains("EXPRESS"))
                shipMethod = "EXPRESS";
            else if (s.ServiceName.ToUpper().Contains("FASTEST"))
                shipMethod = "FASTEST";
            else if (s.ServiceName.ToUpper().Contains("MOST ECONOMICAL"))
                shipMethod = "MOST ECONOMICAL";
            else if (s.ServiceName.ToUpper().Contains("LTL"))
                shipMethod = "LTL";

            return shipMethod;
        }
    }
}
