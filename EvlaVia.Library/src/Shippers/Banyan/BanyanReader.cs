/*
 * Turns Banyan load data into shipping results through two paths. In the first, GetLoadDetails
 * posts a JSON request for one load, and GenerateShipResults maps the first returned load detail
 * into a ShipResult; it then prints an LTL label through PrintLTLLabel and DoPrintLTLLabel. In the
 * second, GenerateLoadQuery builds a serialized LoadStatus request, GetLoadInformation sends it
 * and parses the XML reply, and GenerateShipmentResults reads that XML into a
 * BanyanShipmentResult. Both requests carry the credentials held in authenticationData. The
 * ShipRequest passed to the constructor is written to by GenerateShipResults and handed to the
 * label printer along with a label request built from the load.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Helpers;
using EvlaVia.Library.Labels;
using EvlaVia.Library.Shippers.Banyan.Api.Models;
using BanyanPayTypes = EvlaVia.Library.Shippers.Banyan.Api.Enums.PayTypes;
using EvlaVia.WPF.UserControls.Windows;
using EvlaVia.LA.Banyan.LoadFunctions;
using BanyanServiceClient = EvlaVia.Library.Shippers.Banyan.Api.BanyanServiceClient;
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

namespace EvlaVia.Library.Shippers.Banyan
{
    class BanyanReader
    {
        /// <summary>
        /// The caller's request. GenerateShipResults may overwrite its NumberOfParcels, and
        /// DoPrintLTLLabel passes it to AddressLabel.Print as the second argument.
        /// </summary>
        private readonly ShipRequest shipRequest;        
        /// <summary>
        /// Credentials copied into both the LoadFunctions XML request and the LoadDetailsRequest
        /// JSON body.
        /// </summary>
        public readonly AuthenticationData authenticationData;

        public BanyanReader(ShipRequest shipRequest, AuthenticationData authenticationData)
        {
            this.shipRequest = shipRequest;
            this.authenticationData = authenticationData;
        }

        /// <summary>
        /// Only the first load detail, its first rate service and its first accepted quote are
        /// read. The response must contain all three, or the member accesses below fail. The two
        /// price checks throw after some result fields are already set, and label printing runs
        /// last.
        /// </summary>
        public ShipResult GenerateShipResults(LoadDetailsResponse loadDetailsResponse)
        {
            Parcel parcel = new Parcel();
            ShipResult shipResult = new ShipResult();
            
            LoadDetail loadDetail = loadDetailsResponse.LoadDetails.FirstOrDefault();
            Quote quote = loadDetail.Quotes.FirstOrDefault(p => p.Accepted == true);
            RateService rateService = loadDetail.RateServices.FirstOrDefault();

            // The manifest ID is preferred as the tracking number, and the BOL number is the
            // fallback. For example, a blank ManifestID with BOL "12345" gives "12345" as both
            // tracking number and BOL.
            var order_tracking_number = loadDetail.Loadinfo.ManifestID.ToString();
            var order_tracking_number2 = loadDetail.Loadinfo.BOLNumber.ToString();

            if(string.IsNullOrWhiteSpace(order_tracking_number))
            {
                order_tracking_number = order_tracking_number2;
            }

            shipResult.ShipmentInformation.MasterTrackingNumber = order_tracking_number;
            shipResult.ShipmentInformation.BOL = order_tracking_number2;

            parcel.BOL = order_tracking_number2;
            parcel.TrackingNumber = order_tracking_number;  ;

            shipResult.Parcels.Add(parcel);

            shipResult.ShipmentInformation.Carrier = quote.CarrierName;
            shipResult.ShipmentInformation.ServiceName = "LTL";

            // Both price objects are needed further down. A missing one stops the whole result
            // with a plain Exception rather than yielding zero charges.
            if (quote.CustomerPrice == null)
            {
                throw new Exception("LTL ship results are missing the customer price data.");
            }

            if (quote.RawPrice == null)
            {
                throw new Exception("LTL ship results are missing the raw price data.");
            }

            shipResult.ShipmentInformation.IsVoidIndicator = false;
            shipResult.ShipmentInformation.LoadID = loadDetail.Loadinfo.LoadID;
            // PayType is compared as an integer against the Collect enum value, so every other
            // value maps to shipper-billed terms.
            if (loadDetail.BillTo.PayType == (int)BanyanPayTypes.Collect)
            {
                shipResult.ShipmentInformation.CarrierFreightPayTerms = "BILL FREIGHT COLLECT";
            }
            else
            {
                shipResult.ShipmentInformation.CarrierFreightPayTerms = "BILL SHIPPER FREIGHT";
            }

            // Negotiated, published and both ERP freight fields all take the carrier's raw net
            // price, while the two handling fields take the customer's net price. For example, a
            // raw price of 120 and a customer price of 150 give 120 in the four freight fields and
            // 150 in the handling fields.
            shipResult.ShipmentInformation.ShipmentNegotiatedCharge = Convert.ToDouble(quote.RawPrice.NetPrice);
            shipResult.ShipmentInformation.ShipmentPublishedCharge = Convert.ToDouble(quote.RawPrice.NetPrice);
            shipResult.ShipmentInformation.ErpFreightCharge = shipResult.ShipmentInformation.ShipmentNegotiatedCharge;
            shipResult.ShipmentInformation.ErpFreightCost = shipResult.ShipmentInformation.ShipmentPublishedCharge;

            shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = Convert.ToDouble(quote.CustomerPrice.NetPrice);
            shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = Convert.ToDouble(quote.CustomerPrice.NetPrice);

            shipResult.ShipmentInformation.InsuredValueCharge = 0.0;

            shipResult.ShipmentInformation.ServiceType = "LTL";
            
            shipResult.ShipmentInformation.HandlingChargeFlatRate = 0.0;

            // new int() is 0, the starting value of the piece count.
            var ltlPieceQuantity = new int();

            double ltlWeight = 0.0;
            // Sums quantities and parsable weights across all products, skipping weights that do
            // not parse. For example, weights "100", "abc" and "50.5" give 150.5, and the rounded
            // and actual weights both receive that total.
            foreach (Product product in loadDetail.Products)
            {
                ltlPieceQuantity += product.Quantity;

                double weight = 0.0;
                if (double.TryParse(product.Weight, out weight))
                {
                    ltlWeight += weight;
                }
            }

            shipResult.ShipmentInformation.LTLPieceQuantity = ltlPieceQuantity;

            shipResult.ShipmentInformation.ShipRoundedWeight = ltlWeight;
            shipResult.ShipmentInformation.ShipActualWeight = ltlWeight;
            parcel.ParActualWeight = ltlWeight;

            // A non-blank ShippingQty sets the parcel count on both the result and the caller's
            // request. A non-numeric value makes Convert.ToInt32 throw a FormatException, and a
            // blank value leaves both counts untouched.
            if (!String.IsNullOrWhiteSpace(rateService.ShippingQty))
            {
                shipResult.ShipmentInformation.NumberOfParcels = 
                shipRequest.ShipmentInformation.NumberOfParcels =
                    Convert.ToInt32(rateService.ShippingQty);
            }

            shipResult.ShipmentInformation.ShipDate = loadDetail.Loadinfo.ActualPickupDate;

            var quoteScac = quote.SCAC;
            // The SCAC is cut to its first four characters, so "ABCDX" becomes "ABCD", and shorter
            // codes pass through as they are.
            shipResult.ShipmentInformation.SCAC = quoteScac.Length > 4 ? quoteScac.Substring(0, 4) : quoteScac;
 
            shipResult.ShipTo.Company = loadDetail.Consignee.CompanyName;
            shipResult.ShipTo.Attention = loadDetail.Consignee.ContactInfo.FirstName + " " + loadDetail.Consignee.ContactInfo.LastName;
            // Only the address lines are HTML-decoded here, so "&amp;" becomes "&". The company
            // and contact fields are copied as received.
            shipResult.ShipTo.Address1 = HttpUtility.HtmlDecode(loadDetail.Consignee.AddressInfo.Address1);
            shipResult.ShipTo.Address2 = HttpUtility.HtmlDecode(loadDetail.Consignee.AddressInfo.Address2);
            shipResult.ShipTo.City = loadDetail.Consignee.AddressInfo.City;
            shipResult.ShipTo.StateProvinceCounty = loadDetail.Consignee.AddressInfo.State;
            shipResult.ShipTo.PostalCode = loadDetail.Consignee.AddressInfo.Zipcode;
            shipResult.ShipTo.CountryName = loadDetail.Consignee.AddressInfo.CountryCode;
            shipResult.ShipTo.Telephone = loadDetail.Consignee.ContactInfo.Phone;
            
            // Printing comes after the result is complete. Its errors are logged inside
            // PrintLTLLabel and do not stop the result from being returned.
            PrintLTLLabel(loadDetail);

            return shipResult;
        }

        /// <summary>
        /// Does nothing beyond a log line when the Banyan IsPrintLabel option is off. Any exception
        /// from DoPrintLTLLabel is logged with its stack trace and swallowed.
        /// </summary>
        private void PrintLTLLabel(LoadDetail loadDetail)
        {
            if (!Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.IsPrintLabel)
            {
                LogHelper.LogMessage("IsPrintLabel is off so no label will be printed", "", "PrintLTLLabel");
                return;
            }

            try
            {
                DoPrintLTLLabel(loadDetail);
                LogHelper.LogMessage("Label has been printed successfully.", "", "PrintLTLLabel");
            }
            catch (Exception exception)
            {
                LogHelper.LogMessage("Print LTL Label Error : " + exception.Message + exception.StackTrace, "", "PrintLTLLabel");
            }
        }

        /// <summary>
        /// Builds a new ShipRequest for the label, separate from the shipRequest field, and repeats
        /// the tracking-number fallback used in GenerateShipResults.
        /// </summary>
        private void DoPrintLTLLabel(LoadDetail loadDetail)
        {
            var quote = loadDetail.Quotes.FirstOrDefault(p => p.Accepted == true);
            var rateService = loadDetail.RateServices.FirstOrDefault();

            ShipRequest shipRequest = new ShipRequest();
            shipRequest.InitializeObjects();
            shipRequest.ShipmentInformation.Carrier = quote.CarrierName;
            shipRequest.ShipmentInformation.ServiceName = "LTL";

            var order_tracking_number = loadDetail.Loadinfo.ManifestID.ToString();
            var order_tracking_number2 = loadDetail.Loadinfo.BOLNumber.ToString();

            if (string.IsNullOrWhiteSpace(order_tracking_number))
            {
                order_tracking_number = order_tracking_number2;
            }

            shipRequest.ShipmentInformation.MasterTrackingNumber = order_tracking_number;
            // The BOL is always the BOL number, even when it also served as the master tracking
            // number.
            shipRequest.ShipmentInformation.BOL = loadDetail.Loadinfo.BOLNumber.ToString();


            int qty_pallet = 0;

            // An unparsable or missing QtyPallet setting leaves qty_pallet at 0, which leads to
            // the prompt below.
            int.TryParse(Config.Carrier.Banyan.GeneralSetup.ShipmentOptions.QtyPallet, out qty_pallet);

            int shippingQty = 0;

            if (!String.IsNullOrWhiteSpace(rateService.ShippingQty))
            {
                int.TryParse(rateService.ShippingQty, out shippingQty);
            }

            // The label count is the shipping quantity times the per-pallet setting. For example,
            // ShippingQty "3" and QtyPallet "2" give 6 labels, while a blank ShippingQty gives 0
            // labels even with a nonzero setting.
            var printQty = shippingQty * qty_pallet;

            // When no per-pallet quantity is configured, the user is asked for a count. The
            // entered Qty becomes the label count directly, without being multiplied by
            // ShippingQty.
            if (qty_pallet == 0)
            {
                var printLabelWindow = new PrintLabelWindow();
                // ShowDialog returns a nullable bool, and .Value reads it. Cancelling returns
                // without printing.
                if (!printLabelWindow.ShowDialog().Value)
                {
                    return;
                }

                qty_pallet = printQty = printLabelWindow.Qty;

                // An entered quantity of 0 also ends the method without printing.
                if (qty_pallet == 0)
                {
                    return;
                }
            }

            shipRequest.ShipmentInformation.NumberOfLabels = printQty;

            // The customer PO and invoice ID are passed to the label as its PO number and order
            // ID.
            shipRequest.ShipmentInformation.MultiPoNumber1 = loadDetail.Loadinfo.CustomerPO.ToString();
            shipRequest.ShipmentInformation.MultiOrderId = loadDetail.Loadinfo.InvoiceID.ToString();

            // On the ship-from side, the contact name and address lines are HTML-decoded but the
            // company is not, and no country is set. On the ship-to side below, the company is
            // decoded as well.
            shipRequest.ShipFrom.Company = loadDetail.Shipper.CompanyName;
            shipRequest.ShipFrom.Attention = HttpUtility.HtmlDecode(loadDetail.Shipper.ContactInfo.FirstName + " " + loadDetail.Shipper.ContactInfo.LastName);
            shipRequest.ShipFrom.Address1 = HttpUtility.HtmlDecode(loadDetail.Shipper.AddressInfo.Address1);
            shipRequest.ShipFrom.Address2 = HttpUtility.HtmlDecode(loadDetail.Shipper.AddressInfo.Address2);
            shipRequest.ShipFrom.City = loadDetail.Shipper.AddressInfo.City;
            shipRequest.ShipFrom.StateProvinceCounty = loadDetail.Shipper.AddressInfo.State;
            shipRequest.ShipFrom.PostalCode = loadDetail.Shipper.AddressInfo.Zipcode;
            shipRequest.ShipFrom.Telephone = loadDetail.Shipper.ContactInfo.Phone;
            
            shipRequest.ShipTo.Company = HttpUtility.HtmlDecode(loadDetail.Consignee.CompanyName);
            shipRequest.ShipTo.Attention = HttpUtility.HtmlDecode(loadDetail.Consignee.ContactInfo.FirstName + " " + loadDetail.Consignee.ContactInfo.LastName);
            shipRequest.ShipTo.Address1 = HttpUtility.HtmlDecode(loadDetail.Consignee.AddressInfo.Address1);
            shipRequest.ShipTo.Address2 = HttpUtility.HtmlDecode(loadDetail.Consignee.AddressInfo.Address2);
            shipRequest.ShipTo.Address3 = string.Empty;
            shipRequest.ShipTo.City = loadDetail.Consignee.AddressInfo.City;
            shipRequest.ShipTo.StateProvinceCounty = loadDetail.Consignee.AddressInfo.State;
            shipRequest.ShipTo.PostalCode = loadDetail.Consignee.AddressInfo.Zipcode;
            shipRequest.ShipTo.CountryName = loadDetail.Consignee.AddressInfo.CountryCode;
            shipRequest.ShipTo.Telephone = loadDetail.Consignee.ContactInfo.Phone;

            shipRequest.ShipTo.TaxIdNumber = string.Empty;

            var addressLabel = new AddressLabel();
            // The printer receives the label request built here together with the request this
            // reader was constructed with.
            addressLabel.Print(shipRequest, this.shipRequest);
        }

        /// <summary>
        /// Produces the XML request for GetLoadInformation: a LoadStatus function for the trimmed
        /// load ID, carrying the stored credentials.
        /// </summary>
        public string GenerateLoadQuery(string loadId)
        {
            var loadFunctions = new LoadFunctions
            {
                Username = authenticationData.Username,
                Password = authenticationData.Password,
                LoadID = loadId.Trim(),
                Function = LoadFunctionsFunction.LoadStatus
            };
            return Utils.SerializeObject(loadFunctions, typeof(LoadFunctions));
        }

        public XmlDocument GetLoadInformation(string request)
        {
            // The BanyanUrl app setting, when present, overrides the configured service location,
            // and the fixed ASMX path is appended to it.
            var banyanUrl = ConfigurationManager.AppSettings["BanyanUrl"];
            var serviceLocation = banyanUrl == null ? Config.Carrier.Banyan.GeneralSetup.APIOptions.ServiceLocation : banyanUrl + "/services/ConnectivityPlatform.asmx";
            var response = new BanyanServiceClient(serviceLocation).ExecuteFunction(request);

            XmlDocument resultsXml = new XmlDocument();
            // LoadXml throws on a malformed reply, which happens before the response is logged.
            resultsXml.LoadXml(response);

            LogHelper.LogBanyanResponse(response);
            return resultsXml;
        }

        /// <summary>
        /// Fetches details for a single load. The load ID must be numeric, or Convert.ToInt32
        /// throws. The call blocks on .Result until the POST completes.
        /// </summary>
        public LoadDetailsResponse GetLoadDetails(string loadId)
        {
            var request = new LoadDetailsRequest();
            request.AuthenticationData = this.authenticationData;
            request.LoadIds.Add(Convert.ToInt32(loadId));

            // The BanyanUrl app setting wins. Otherwise the host is built from the configured API
            // mode.
            var baseUri = ConfigurationManager.AppSettings["BanyanUrl"] ?? $"https://ws.{Config.Carrier.Banyan.GeneralSetup.APIOptions.Mode}.banyantechnology.com";

            return ApiClient.PostJson<LoadDetailsRequest, LoadDetailsResponse>(baseUri, "services/api/rest/getLoadDetails", request, "",
                Common.Enums.Carriers.Banyan.ToString()).Result;
        }

        /// <summary>
        /// Reads the XML from GetLoadInformation. A non-empty error number returns a result with
        /// HasResult false and every other field left at its default.
        /// </summary>
        public BanyanShipmentResult GenerateShipmentResults(XmlDocument resultsXml)
        {
            var shipmentResult = new BanyanShipmentResult();

            XmlNode aNode = resultsXml.SelectSingleNode("Result/Error/ErrNum");
            if ((aNode != null) && (aNode.InnerText != ""))
            {
                shipmentResult.HasResult = false;
                return shipmentResult;
            }

            // The Status node is required once no error is reported, because its InnerText is read
            // without a null check.
            aNode = resultsXml.SelectSingleNode("Banyan/Load/Status");
            shipmentResult.HasResult = true;
            shipmentResult.StatusCode = aNode.InnerText;

            decimal anOutDec;

            // Numeric fields are assigned only when their node exists and parses, so a missing or
            // malformed value keeps the result's default.
            anOutDec = 0;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/WeightTotal");
            if ((aNode != null) && (decimal.TryParse(aNode.InnerText, out anOutDec))) shipmentResult.Weight = anOutDec;

            aNode = resultsXml.SelectSingleNode("Banyan/Load/BOL");
            if (aNode != null) shipmentResult.BolNumber = aNode.InnerText;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/ManifestID");
            // The manifest ID is stored as the PRO number.
            if (aNode != null) shipmentResult.ProNumber = aNode.InnerText;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/PayType");
            if (aNode != null) shipmentResult.PayType = aNode.InnerText;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/AcceptedQuote/CarrierName");
            if (aNode != null) shipmentResult.CarrierServiceName = aNode.InnerText;

            anOutDec = 0;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/AwardedQuoteData/CarrierPrice");
            if ((aNode != null) && (decimal.TryParse(aNode.InnerText, out anOutDec))) shipmentResult.FreightCost = anOutDec;

            anOutDec = 0;
            aNode = resultsXml.SelectSingleNode("Banyan/Load/AwardedQuoteData/CustomerPrice");
            if ((aNode != null) && (decimal.TryParse(aNode.InnerText, out anOutDec))) shipmentResult.FreightCharge = anOutDec;

            aNode = resultsXml.SelectSingleNode("Banyan/Load/Shipper/PickupDateTime");
            DateTime anOutDateTime;
            if ((aNode != null) && (DateTime.TryParse(aNode.InnerText, out anOutDateTime))) shipmentResult.ShipDate = anOutDateTime;
            // Here PayType is compared as the exact text "Collect", unlike the integer comparison
            // in GenerateShipResults. A missing node or any other text gives shipper-billed terms.
            if (shipmentResult.PayType == "Collect")
            {
                shipmentResult.FreightTerms = "BILL FREIGHT COLLECT";
            }
            else
            {
                shipmentResult.FreightTerms = "BILL SHIPPER FREIGHT";
            }

            var ltlPieceQuantity = 0;

            // Every product quantity must be an integer, or Convert.ToInt32 throws. For example,
            // quantities "2" and "4" give 6.
            var nodeList = resultsXml.SelectNodes("Banyan/Load/Products/Product/Quantity");
            foreach (XmlNode node in nodeList)
            {
                ltlPieceQuantity += Convert.ToInt32(node.InnerText);
            }

            shipmentResult.LTLPieceQuantity = ltlPieceQuantity;

            // ShippingQty is read again from the document's serialized XML through XmlHelper and
            // converted to an int for the parcel count.
            shipmentResult.NumberOfParcels = Convert.ToInt32(XmlHelper.SelectString(resultsXml.OuterXml, "Banyan/Load/ShippingQty"));

            return shipmentResult;
        }
    }
}
