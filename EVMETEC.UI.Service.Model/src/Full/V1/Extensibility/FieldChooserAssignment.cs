/*
 * Ties an assignee string and a role id to an assignment type; FieldChooserVersion keeps a list of
 * these.
 */
namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class FieldChooserAssignment
    {
        public string Assignee { get; set; }

        public long RoleId { get; set; }

        public FieldChooserAssignmentType AssignmentType { get; set; }
    }
}
