/*
 * Adapts the shared carrier-provider contract to the carrier's rate API. It keeps the access token
 * and Mode given at construction. For each rate request it hands them to a new V1.EndiciaRates and
 * returns that object's combined result across all boxes as is.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Models;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Endicia
{
    /// <summary>
    /// This class provides methods for carrier API calls, such as to get Rate,
    /// using Endicia SDK
    /// </summary>
    public class EndiciaApiManager : ApiProviderAbstract
    {
        #region --Member Variables--
        string accessToken;
        EvlaVia.CarrierApi.Common.Enums.Mode mode;
        string baseUrl;
        #endregion

        #region --Constructor--
        /// <summary>
        /// Initialize class
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="mode"></param>
        public EndiciaApiManager(string accessToken, Common.Enums.Mode mode)
        {
            // Stored as given, with no check or renewal in this class, so the token must already
            // be valid when the object is built, for example one taken from
            // EndiciaTokenManager.GetAccessToken.
            this.accessToken = accessToken;
            this.mode = mode;
        }
        #endregion

        #region --Public Methods--

        /// <summary>
        /// Get Shiping Rates
        /// </summary>
        /// <param name="FromAddress"></param>
        /// <param name="ToAddress"></param>
        /// <param name="Boxes"></param>
        /// <returns></returns>
        public override RateResponseModel GetRates(ShipFromModel FromAddress, ShipToModel ToAddress, List<ParcelModel> Boxes, string Service = null)
        {
            RateResponseModel rateResponse = new RateResponseModel();

            // A new rates object for each call, so no rate totals carry over between requests.
            V1.EndiciaRates rates = new V1.EndiciaRates(accessToken, mode);
            return rates.GetRates(FromAddress, ToAddress, Boxes, Service);
        }
        #endregion
        
    }
}
