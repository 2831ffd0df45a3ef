/*
 * Checks a ship-to address against the UPS address validation REST endpoint and reduces the reply
 * to yes/no answers. AddressValidation builds the request body from the address, sets the bearer
 * token, waits for a throttle slot and posts it. Any exception there becomes a failed
 * ServiceResponse. IsValidAddress and IsResidential call it, deserialize and log the reply, then
 * check one field, returning false on any failure or exception. The constructor picks the live or
 * demo host from the mode.
 */
using System;
using System.Linq;
using System.Net;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.UPS.V1.Request.Address;
using EvlaVia.CarrierApi.UPS.V1.Response.Address;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Serialization;
using Newtonsoft.Json;
using AddressRequestRoot = EvlaVia.CarrierApi.UPS.V1.Request.Address.AddressRequestRoot;
using AddressResponseRoot = EvlaVia.CarrierApi.UPS.V1.Response.Address.AddressResponseRoot;
using AddressKeyFormat = EvlaVia.CarrierApi.UPS.V1.Request.Address.AddressKeyFormat;
using EvlaVia.Common.Helpers.Throttling;

namespace EvlaVia.CarrierApi.UPS.V1
{
    public class UpsAddress : BaseUPS
    {
        /// <summary>
        /// One client is kept per instance. Its bearer options are set again before every post.
        /// </summary>
        private HttpClient client = new HttpClient();
    
        
        public UpsAddress(string accessToken, Mode mode)
        {
            // Any mode other than Live uses the demo host.
            _BaseUrl = mode== Mode.Live ? _BaseUrlLive: _BaseUrlDemo;
            _AccessToken = accessToken;
        }


        /// <summary>
        /// Uses the default request option "1". The address counts as valid whenever the reply
        /// carries a ValidAddressIndicator, whatever its content.
        /// </summary>
        public bool IsValidAddress(ShipToModel ToAddress)
        {
            bool IsValid = false;
            
            try
            {
                ServiceResponse response = AddressValidation(ToAddress);
                if (!response.IsSucceeded)
                {
                    LogHelper.CarrierApiLogMessage(response.Message.ToString());
                    return false;
                }

                AddressResponseRoot valid = JsonConvert.DeserializeObject<AddressResponseRoot>(response.Message.ToString());
                string jsonResponse = JsonSerializationHelper.SerializeObject(valid);
                LogHelper.CarrierApiLogMessage("---------UPS Address API response data----------------");
                LogHelper.CarrierApiLogMessage(jsonResponse);

                // A null XAVResponse throws here, and the catch below turns that into false.
                if (valid.XAVResponse.ValidAddressIndicator != null) IsValid = true;
            }
            catch (Exception ex)
            {
                LogHelper.CarrierApiLogMessage("---------UPS Address API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }

            return IsValid;
        }

        public bool IsResidential(ShipToModel ToAddress)
        {
            bool IsResidential = false;

            try
            {
                // Passes "2" as the request option segment of the URL path, in place of the
                // default "1".
                ServiceResponse response = AddressValidation(ToAddress, "2");
                if (!response.IsSucceeded)
                {
                    LogHelper.CarrierApiLogMessage(response.Message.ToString());
                    return false;
                }

                AddressResponseRoot valid = JsonConvert.DeserializeObject<AddressResponseRoot>(response.Message.ToString());
                string jsonResponse = JsonSerializationHelper.SerializeObject(valid);
                LogHelper.CarrierApiLogMessage("---------UPS Address API response data----------------");
                LogHelper.CarrierApiLogMessage(jsonResponse);

                // Counts as residential only when the classification code is exactly "2". A
                // missing classification gives false through the null-conditional.
                if (valid.XAVResponse.AddressClassification?.Code == "2") IsResidential = true;
            }
            catch (Exception ex)
            {
                LogHelper.CarrierApiLogMessage("---------UPS Address API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }

            return IsResidential;
        }

        public ServiceResponse AddressValidation(ShipToModel ToAddress, string RequestOptionType = "1")
        {
            // Asks for at most one candidate on every call.
            string queryparameters = "?regionalrequestindicator=False&maximumcandidatelistsize=1";

            ServiceResponse serviceResponse = new ServiceResponse();
            try
            {
                AddressRequestRoot root = new AddressRequestRoot();
                AddressKeyFormat address = new AddressKeyFormat();
                address.ConsigneeName = ToAddress.Company;
                // All three lines are sent, even when some are null or empty.
                address.AddressLine = new string[] { ToAddress.Address1, ToAddress.Address2, ToAddress.Address3 }.ToList();
                address.PoliticalDivision2 = ToAddress.City;
                address.PoliticalDivision1 = ToAddress.StateProvinceCounty;
                // For "12345-6789" (length 10) the primary code is "12345", and because the length
                // is at least 9 the extended code below is the last four, "6789". "1234" is sent
                // unchanged with no extended code. A null PostalCode throws and ends as a failed
                // response.
                address.PostcodePrimaryLow = ToAddress.PostalCode.Length > 5 ? ToAddress.PostalCode.Substring(0, 5) : ToAddress.PostalCode;
                address.CountryCode = ToAddress.CountryCodeIso;


                if (ToAddress.PostalCode.Length >= 9)
                {
                    address.PostcodeExtendedLow = ToAddress.PostalCode.Substring(ToAddress.PostalCode.Length - 4, 4);
                }
                root.XAVRequest = new Request.Address.XAVRequest();
                root.XAVRequest.AddressKeyFormat = address;


                string jsonRequest = JsonSerializationHelper.SerializeObject(root);
                LogHelper.CarrierApiLogMessage("---------UPS Address API request data----------------");
                LogHelper.CarrierApiLogMessage(jsonRequest);

                client.Options.Authorization = HttpClientAuthorization.Bearer;
                client.Options.AuthToken = _AccessToken;

                CarrierApiThrottle.WaitForSlot("UPS");
                // Blocks under the "UPS" throttle key before posting. The path becomes e.g.
                // "api/addressvalidation/v2/1?regionalrequestindicator=False&maximumcandidatelistsize=1".
                serviceResponse = this.client.PostJson<AddressRequestRoot>(_BaseUrl, "api/addressvalidation/v2/" + RequestOptionType + queryparameters, root);
            }
            catch (Exception ex)
            {
                // Callers see IsSucceeded false with the exception text as Message, so they log it
                // and answer false.
                serviceResponse.IsSucceeded = false;
                serviceResponse.Message = ex.Message;
                LogHelper.CarrierApiLogMessage("---------UPS Address API returns error----------------");
                LogHelper.CarrierApiLogMessage(" General Exception= " + ex.Message);
                LogHelper.CarrierApiLogMessage(" General Exception-StackTrace= " + ex.StackTrace);
            }
            return serviceResponse;
        }


    }
}
