/*
 * Builds a compact AddressValidateRequest XML for one address and URL-encodes it into the query
 * string of the Verify endpoint. It then fetches the response with WebClient and returns the raw
 * response text without parsing it. The masked request and the response are logged. Failures while
 * building the URL, sending the request or logging are logged and yield an empty string, while an
 * exception raised while writing the XML reaches the caller.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using System;
using System.Text;
using System.Xml;
using System.Net;
using System.Security.Policy;

namespace EvlaVia.CarrierApi.USPS
{
    public class UspsAddressValidation : BaseUsps
    {
        public UspsAddressValidation()
        {
            this._WebServiceDemoUrl = "https://secure.shippingapis.com/ShippingAPI.dll?API=Verify&XML=";
            this._WebServiceLiveUrl = "https://secure.shippingapis.com/ShippingAPI.dll?API=Verify&XML=";
            // The base constructor has already set _ApiMode, so this choice sees the configured
            // mode; both URLs are currently identical.
            this._Url = this._ApiMode == ApiMode.Live ? _WebServiceLiveUrl : _WebServiceDemoUrl;
        }

        public string VerifyAddress(ShipTo ToAddress, string WebToolUserId = "")
        {
            StringBuilder xmlData = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.OmitXmlDeclaration = true;
            settings.NewLineHandling = NewLineHandling.None;

            using (XmlWriter writer = XmlWriter.Create(xmlData, settings))
            {
                writer.WriteStartElement("AddressValidateRequest");
                // A non-empty WebToolUserId overrides the configured user ID for this request
                // only.
                if (!string.IsNullOrEmpty(WebToolUserId))
                {
                    writer.WriteAttributeString("USERID", WebToolUserId);
                }
                else
                {
                    writer.WriteAttributeString("USERID", this._UserId);
                }
                writer.WriteElementString("Revision", "1");
                writer.WriteStartElement("Address");
                writer.WriteAttributeString("ID", "0");
                writer.WriteElementString("FirmName", ToAddress.Company);
                writer.WriteElementString("Address1", ToAddress.Address1);
                writer.WriteElementString("Address2", ToAddress.Address2);
                writer.WriteElementString("City", ToAddress.City);
                writer.WriteElementString("State", ToAddress.StateProvinceCounty);
                // For US addresses longer than five characters only the first five are sent, e.g.
                // "12345-6789" gives "12345"; other countries send the whole code.
                writer.WriteElementString("Zip5", ToAddress.CountryCodeIso == "US" && ToAddress.PostalCode.Length > 5 ? ToAddress.PostalCode.Substring(0, 5) : ToAddress.PostalCode);
                // For US codes of nine or more characters the last four become Zip4, e.g.
                // "123456789" and "12345-6789" both give "6789"; otherwise an empty element is
                // written.
                writer.WriteElementString("Zip4", ToAddress.CountryCodeIso == "US" && ToAddress.PostalCode.Length >= 9 ? ToAddress.PostalCode.Substring(ToAddress.PostalCode.Length - 4, 4) : "");
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Flush();
            }

            string uspsResponse = "";

            try
            {
                // Escaping keeps characters such as <, > and & in the XML from breaking the query
                // string.
                string urlWithData = this._Url + Uri.EscapeDataString(xmlData.ToString());

                LogHelper.CarrierApiLogMessage("---------USPS Verify Address request data----------------");
                LogHelper.CarrierApiLogMessage(this.MaskUserId(xmlData.ToString()));

                using (var webClient = new WebClient())
                {
                    uspsResponse = webClient.DownloadString(urlWithData);
                }

                LogHelper.CarrierApiLogMessage("---------USPS Verify Address response data----------------");
                LogHelper.CarrierApiLogMessage(uspsResponse);
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so uspsResponse stays empty and the caller gets
                // an empty string.
                LogHelper.CarrierApiLogMessage("---------Exception caught while calling USPS Verify Address Service----------------");
                LogHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.StackTrace);
                
            }
            
            return uspsResponse;
            
        }
    }
}
