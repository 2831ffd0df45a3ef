/*
 * Targets a field chooser setting can be assigned to: user, role or web.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public enum FieldChooserAssignmentType
    {
        User,
        Role,
        Web
    }
}
