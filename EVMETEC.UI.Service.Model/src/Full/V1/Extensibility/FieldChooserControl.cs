/*
 * Describes one control placed in a field-chooser layout: its attribute and control type, name,
 * band, a float X/Y position, visibility, a column header name and an extra info string.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class FieldChooserControl
    {
        public FieldChooserAttributeType AttributeType { get; set; }

        public string ControlType { get; set; }

        public string Name { get; set; }

        public string Band { get; set; }

        public float X { get; set; }

        public float Y { get; set; }

        public string ExtraInfo { get; set; }

        public bool Visible { get; set; }

        public string ColumnHeaderName { get; set; }
    }
}
