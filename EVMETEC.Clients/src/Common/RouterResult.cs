/*
 * Carries one URL string and is visible only inside this assembly.
 */
namespace EVMETEC.Clients.Common
{
    internal class RouterResult
    {
        public string Url { get; set; }
    }
}
