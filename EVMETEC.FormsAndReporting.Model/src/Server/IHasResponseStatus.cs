/*
 * Contract for any type that exposes a settable ResponseStatus.
 */
namespace EVMETEC.FormsAndReporting.Model.Server
{
    public interface IHasResponseStatus
    {
        ResponseStatus ResponseStatus { get; set; }
    }
}
