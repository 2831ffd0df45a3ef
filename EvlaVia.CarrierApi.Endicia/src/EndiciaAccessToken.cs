using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.CarrierApi.Endicia
{
    /// <summary>
    /// A valid access token of a SERA account, with the Mode it is used in
    /// </summary>
    public class EndiciaAccessToken
    {
        /// <summary>
        /// The access token to send to carrier API
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// The Mode of the account
        /// </summary>
        public Mode Mode { get; set; }

        /// <summary>
        /// The SERA account of the token
        /// </summary>
        public SERAAccount Account { get; set; }
    }
}
