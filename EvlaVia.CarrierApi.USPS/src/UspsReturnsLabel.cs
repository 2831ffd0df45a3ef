/*
 * Builds a returns-label request as one compact XML string from the two addresses and a
 * ReturnsLabelRequestModel, sends it to USPS as a URL query by HTTP GET, and returns the raw
 * response text. The constructor fixes the endpoint from _ApiMode, and GetReturnsLabel picks the
 * root element from the same mode test, so the two stay paired. The Customer fields come from
 * ToAddress and the Retailer fields from FromAddress. Credentials are masked before the request is
 * logged.
 */
using EvlaVia.Common.Enums;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace EvlaVia.CarrierApi.USPS
{
    using EvlaVia.CarrierApi.USPS.Models;
    using EvlaVia.Common.Models;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Helpers;
    using System.Collections.Generic;
    using System.Net;

    public class UspsReturnsLabel : BaseUsps
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UspsReturnsLabel"/> class.
        /// </summary>
        public UspsReturnsLabel()
        {
            // Outside live mode the certify endpoint is used. Both URLs end in an open XML=
            // parameter, so the escaped request is appended directly.
            _WebServiceDemoUrl = "https://secure.shippingapis.com/ShippingAPI.dll?API=USPSReturnsLabelCertify&XML=";
            _WebServiceLiveUrl = "https://secure.shippingapis.com/ShippingAPI.dll?API=USPSReturnsLabel&XML=";
            _Url = _ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }

        /// <summary>
        /// Get USPS ReturnsLabel
        /// </summary>
        /// <param name="FromAddress"></param>
        /// <param name="ToAddress"></param>
        /// <param name="returnsLabelRequestModel"></param>
        /// <returns></returns>
        public string GetReturnsLabel(ShipFrom FromAddress, ShipTo ToAddress, ReturnsLabelRequestModel returnsLabelRequestModel)
        {
            var RateResponseModels = new RateResponseModel();
            var CarrierApiResponselList = new List<CarrierApiRateModel>();
            RateResponseModels.Carrier = ApiCarriers.USPS.ToString();

            var returnsLabelRequestXML = new StringBuilder();
            // With no indentation, declaration or newlines, the escaped query carries only the
            // elements themselves.
            var settings = new XmlWriterSettings
            {
                Indent = false,
                OmitXmlDeclaration = true,
                NewLineHandling = NewLineHandling.None
            };

            using (var xmlWriter = XmlWriter.Create(returnsLabelRequestXML, settings))
            {
                // This must follow the same mode test as the constructor's URL choice, so the
                // certify request goes to the certify endpoint and the live request goes to the
                // live one.
                if (_ApiMode == ApiMode.Live)
                {
                    xmlWriter.WriteStartElement("USPSReturnsLabelRequest");
                }
                else
                {
                    xmlWriter.WriteStartElement("USPSReturnsLabelCertifyRequest");
                }
                xmlWriter.WriteAttributeString("USERID", _UserId);
                xmlWriter.WriteAttributeString("PASSWORD", _Password);

                xmlWriter.WriteElementString("Option", "");
                xmlWriter.WriteElementString("Revision", "");

                xmlWriter.WriteStartElement("ImageParameters");
                xmlWriter.WriteElementString("ImageType", "PDF");
                xmlWriter.WriteElementString("SeparateReceiptPage", returnsLabelRequestModel.IsSeparateReceiptPage ? "true" : "false");
                xmlWriter.WriteEndElement();

                // The customer name is taken from Attention only when Company is empty. When a
                // company is set, both name fields are sent empty and only CustomerFirm is filled.
                string name = ToAddress.Attention;

                if (!string.IsNullOrEmpty(ToAddress.Company))
                {
                    name = "";
                }
                // Splitting on spaces with empty entries dropped keeps only the first and last
                // words, each cut to 50 characters. "One Two Three" gives "One" and "Three", and a
                // single word gives an empty last name.
                string[] names = name.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string firstName = names.Length > 0 ? names[0] : "";
                string lastName = names.Length > 1 ? names[names.Length - 1] : "";

                xmlWriter.WriteElementString("CustomerFirstName", firstName.Length > 50 ? firstName.Substring(0, 50) : firstName);
                xmlWriter.WriteElementString("CustomerLastName", lastName.Length > 50 ? lastName.Substring(0, 50) : lastName);
                xmlWriter.WriteElementString("CustomerFirm", ToAddress.Company);

                xmlWriter.WriteElementString("CustomerAddress1", ToAddress.Address1);
                xmlWriter.WriteElementString("CustomerAddress2", ToAddress.Address2);
                xmlWriter.WriteElementString("CustomerCity", ToAddress.City);
                xmlWriter.WriteElementString("CustomerState", ToAddress.StateProvinceCounty);
                // For US codes longer than five characters, only the first five are sent, so
                // "12345-6789" sends "12345". Other countries send the whole code.
                xmlWriter.WriteElementString("CustomerZip5", ToAddress.CountryCodeIso == "US" && (ToAddress.PostalCode.Length > 5) ? ToAddress.PostalCode.Substring(0, 5) : ToAddress.PostalCode);
                // ZIP+4 is the last four characters only for US codes of at least nine characters.
                // "12345-6789" and "123456789" both give "6789", while "12345" gives an empty
                // element.
                xmlWriter.WriteElementString("CustomerZip4", ToAddress.CountryCodeIso == "US" && (ToAddress.PostalCode.Length >= 9) ? ToAddress.PostalCode.Substring(ToAddress.PostalCode.Length - 4, 4) : "");

                // POZipCode and WeightInOunces are left out when they are empty or not positive.
                // The other fields are written every time, as empty elements when null or empty.
                if (!string.IsNullOrEmpty(returnsLabelRequestModel.POZipCode))
                {
                    xmlWriter.WriteElementString("POZipCode", returnsLabelRequestModel.POZipCode);
                }

                xmlWriter.WriteElementString("RetailerATTN", FromAddress.Attention);
                xmlWriter.WriteElementString("RetailerFirm", FromAddress.Company);

                if (returnsLabelRequestModel.WeightInOunces > 0)
                {
                    xmlWriter.WriteElementString("WeightInOunces", returnsLabelRequestModel.WeightInOunces.ToString());
                }
                xmlWriter.WriteElementString("ServiceType", returnsLabelRequestModel.ServiceType);
                xmlWriter.WriteElementString("CustomerRefNo", returnsLabelRequestModel.CustomerRefNo);
                xmlWriter.WriteElementString("PrintCustomerRefNo", "true");
                xmlWriter.WriteElementString("CustomerRefNo2", returnsLabelRequestModel.CustomerRefNo2);
                xmlWriter.WriteElementString("PrintCustomerRefNo2", "true");
                xmlWriter.WriteElementString("SenderName", returnsLabelRequestModel.SenderName);
                xmlWriter.WriteElementString("SenderEmail", returnsLabelRequestModel.SenderEmail);
                xmlWriter.WriteElementString("RecipientName", returnsLabelRequestModel.RecipientName);
                xmlWriter.WriteElementString("RecipientEmail", returnsLabelRequestModel.RecipientEmail);
                xmlWriter.WriteElementString("TrackingEmailPDF", "true");

                xmlWriter.WriteStartElement("ExtraServices");
                // A null or empty ExtraService still produces an empty ExtraService element inside
                // ExtraServices.
                xmlWriter.WriteElementString("ExtraService", string.IsNullOrEmpty(returnsLabelRequestModel.ExtraService) ? "" : returnsLabelRequestModel.ExtraService);
                xmlWriter.WriteEndElement();

                xmlWriter.Flush();
            }

            string responseString = "";
            try
            {
                // EscapeDataString percent-encodes the brackets, quotes and spaces so the whole
                // XML travels as the value of the XML query parameter.
                string uspsRequestAPI = _Url + Uri.EscapeDataString(returnsLabelRequestXML.ToString());

                LogHelper.CarrierApiLogMessage("---------USPS Returns Label request data----------------");
                // The pattern replaces the quoted USERID and PASSWORD attribute values with
                // asterisks and logs the rest of the request as built.
                LogHelper.CarrierApiLogMessage(Regex.Replace(returnsLabelRequestXML.ToString(), "(USERID|PASSWORD)=\"[^\"]*\"", "$1=\"********\""));
                using (WebClient wc = new WebClient())
                {
                    // DownloadString issues a GET and returns the body as text. A network failure
                    // or an HTTP error status throws into the catch below.
                    responseString = wc.DownloadString(uspsRequestAPI);
                }
                LogHelper.CarrierApiLogMessage("---------USPS Returns Label response data----------------");
                LogHelper.CarrierApiLogMessage(responseString);
            }
            catch (Exception e)
            {
                RateResponseModels.IsSuccess = false;
                RateResponseModels.Message = e.Message;
                RateResponseModels.Exception = e.StackTrace;

                LogHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Returns Label Service----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + e.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + e.StackTrace);
            }

            // The caller gets the USPS reply unparsed, error documents included. If the download
            // throws, the caller gets an empty string.
            return responseString;
        }
    }

}
