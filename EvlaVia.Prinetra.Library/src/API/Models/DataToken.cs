using System;
using Newtonsoft.Json;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// JSON Token
    /// </summary>
    /// <remarks>
    /// Json Object must have the AccessToken property to deserialize json web api request
    /// All properties are listed as reference - but not required.
    /// </remarks>
    public class DataToken
    {
        /// <summary>
        /// The actual token is in AccessToken #.#
        /// </summary>
        [JsonProperty("AccessToken")]
        public string AccessToken { get; set; }
        [JsonProperty("TokenType")]
        public string TokenType { get; set; }
        [JsonProperty("UserName")]
        public string UserName { get; set; }
        [JsonProperty("ExpiresIn")]
        public long ExpiresIn { get; set; }
        [JsonProperty("RefreshToken")]
        public string RefreshToken { get; set; }
        [JsonProperty("Scope")]
        public string Scope { get; set; }
        [JsonProperty("SessionId")]
        public Guid SessionId { get; set; }
        [JsonProperty("ConsumerUid")]
        public object ConsumerUid { get; set; }
        [JsonProperty("AppKey")]
        public object AppKey { get; set; }
        


    }
}
