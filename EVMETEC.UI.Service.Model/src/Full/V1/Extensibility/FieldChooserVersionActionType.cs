/*
 * Actions on a field chooser version: create, update or remove.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public enum FieldChooserVersionActionType
    {
        CreateVersion,
        UpdateVersion,
        RemoveVersion
    }
}
