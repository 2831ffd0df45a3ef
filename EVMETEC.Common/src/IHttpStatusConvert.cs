/*
 * Lets a type report its own HTTP status code.
 */
namespace EVMETEC.Common
{
    public interface IHttpStatusConvert
    {
        System.Net.HttpStatusCode GetHttpStatusCode();
    }
}
