/*
 * Field category with a single member, Default, whose value is zero.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Window
{
    public enum FieldCategory
    {
        Default
    }
}
