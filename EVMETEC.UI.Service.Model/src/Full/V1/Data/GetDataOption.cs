/*
 * Choice between normal and full data retrieval; Normal is the default.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Data
{
    public enum GetDataOption
    {
        Normal,
        Full
    }
}
