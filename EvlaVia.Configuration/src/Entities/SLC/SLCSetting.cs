/*
 * Holds one named setting with two string values, FieldValue and FieldValue1.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    public class SLCSetting
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public string FieldValue1 { get; set; }
    }
}
