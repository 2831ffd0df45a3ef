/*
 * Enumerates eight HTTP client authorization modes numbered 0 to 7, with None as the default zero
 * value.
 */
namespace EvlaVia.Common.Helpers.Http
{
    public enum HttpClientAuthorization
    {
        None = 0,
        Basic = 1,
        Bearer = 2,
        Jwt = 3,
        Oauth20 = 4,
        Oauth2 = 5,
        ClientCredentials = 6,
        Header = 7
    }
}
