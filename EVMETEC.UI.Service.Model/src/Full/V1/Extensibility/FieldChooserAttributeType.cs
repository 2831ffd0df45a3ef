/*
 * Field chooser change kinds: create, remove, tags, expression, visibility, protection, precision,
 * checkbox and code description.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public enum FieldChooserAttributeType
    {
        Create,
        Remove,
        AddLTag,
        RequiredTag,
        Expression,
        Visible,
        Protected,
        DecimalPrecision,
        Checkbox,
        CodeDescription
    }
}
