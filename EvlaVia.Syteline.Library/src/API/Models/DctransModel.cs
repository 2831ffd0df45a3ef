/*
 * Data holder for one Dctrans record: 19 string properties with no logic. It shares TermId,
 * TransDate, EmpNum, Loc, Lot, Stat, Override and the trailing status fields with DccoModel, but
 * it is keyed by TrnNum and TrnLine and carries one Qty plus an extra DateField.
 */
namespace EvlaVia.Syteline.Library.API.Models
{
    public class DctransModel
    {
        public string TermId { get; set; }
        public string TransDate { get; set; }
        public string EmpNum { get; set; }
        public string TransType { get; set; }
        public string TrnNum { get; set; }
        public string TrnLine { get; set; }
        public string Qty { get; set; }
        public string Loc { get; set; }
        public string Lot { get; set; }
        public string Stat { get; set; }
        public string Override { get; set; }
        public string ReasonCode { get; set; }
        public string UM { get; set; }
        public string NoteExistsFlag { get; set; }
        public string RecordDate { get; set; }
        public string ErrorMessage { get; set; }
        public string CanOverride { get; set; }
        public string InWorkflow { get; set; }
        public string DateField { get; set; }
    }
}
