/*
 * Error code and description fields of an OAuth-style error body.
 */
namespace EvlaVia.CarrierApi.Endicia.V1.Response
{
    public class OAuthErrorResponse
    {
        public string error { get; set; }

        public string error_description { get; set; }
    }
}
