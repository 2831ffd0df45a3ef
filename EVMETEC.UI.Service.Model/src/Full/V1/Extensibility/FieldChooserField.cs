/*
 * Describes one field in a field-chooser layout, with its band, float X/Y position, data type and
 * several boolean display and edit flags.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class FieldChooserField
    {
        public FieldChooserAttributeType AttributeType { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        public string Band { get; set; }

        public float X { get; set; }

        public float Y { get; set; }

        public bool LastColumn { get; set; }

        public bool Required { get; set; }

        public bool Visible { get; set; }

        public bool Protected { get; set; }

        public bool Checkbox { get; set; }

        /// <summary>
        /// Plain int with no range check here; it defaults to 0.
        /// </summary>
        public int DecimalPrecision { get; set; }

        public bool CodeDescription { get; set; }
    }
}
