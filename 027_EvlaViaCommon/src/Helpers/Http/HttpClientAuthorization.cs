namespace EvlaVia.Common.Helpers.Http
{
    public enum HttpClientAuthorization
    {
        None = 0,
        Basic = 1,
        Bearer = 2
    }
}
