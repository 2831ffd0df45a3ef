/*
 * Describes a custom form field by field name, field type and form type, visible only inside this
 * assembly.
 */
namespace EvlaVia.Syspro.Library.Models
{
    internal class CustomFormField
    {
        internal string FieldName { get; set; }
        internal string FieldType { get; set; }
        internal string FormType { get; set; }
    }
}
