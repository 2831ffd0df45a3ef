/*
 * Two request states: Normal, which is zero and the default, and Blocked.
 */
namespace EVMETEC.UI.Service.Model.Common.V1
{
    public enum RequestState
    {
        Normal,
        Blocked
    }
}
