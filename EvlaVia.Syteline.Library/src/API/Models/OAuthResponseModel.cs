/*
 * Token reply whose snake-case property names match its JSON keys, with issuedDate held as a
 * separate DateTime.
 */
using System;

namespace EvlaVia.Syteline.Library.API.Models
{
    public class OAuthResponseModel
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }

        public DateTime issuedDate { get; set; }
    }
}
