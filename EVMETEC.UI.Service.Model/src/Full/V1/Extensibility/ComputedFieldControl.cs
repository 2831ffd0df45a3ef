/*
 * Holds an expression string and the field-chooser fields it draws on; the constructor starts
 * Fields as an empty list so fields can be added without a null check.
 */
using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ComputedFieldControl
    {
        public string Expression { get; set; }

        public List<FieldChooserField> Fields { get; set; }

        public ComputedFieldControl()
        {
            Fields = new List<FieldChooserField>();
        }
    }
}
