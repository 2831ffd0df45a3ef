/*
 * Kinds of HTTP header, used as lookup keys in HttpHeaderCollection.
 */
namespace EVMETEC.Service.Contracts.Common.Http
{
    public enum HttpHeaderType
    {
        Accept,
        Authorization,
        AccountId,
        EnvironmentId,
        Domain,
        OAuthorization
    }
}
