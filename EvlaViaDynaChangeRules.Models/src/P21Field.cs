/*
 * Holds one named field and its value, both kept as strings.
 */
namespace EvlaViaDynaChangeRules.Models
{
    public class P21Field
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
