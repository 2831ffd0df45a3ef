/*
 * Data holder for one Dcco record: 25 string properties with public getters and setters and no
 * logic. Dates, quantities and flags all travel as text, so any parsing or formatting happens in
 * the code that fills or reads the object.
 */
namespace EvlaVia.Syteline.Library.API.Models
{
    public class DccoModel
    {
        /// <summary>
        /// Every property starts as null, so a field that is never set stays null rather than
        /// becoming an empty string.
        /// </summary>
        public string TermId { get; set; }
        public string TransDate { get; set; }
        public string EmpNum { get; set; }
        public string TransType { get; set; }
        public string CoNum { get; set; }
        public string CoLine { get; set; }
        public string Item { get; set; }
        public string QtyShipped { get; set; }
        public string QtyReturned { get; set; }
        public string Whse { get; set; }
        public string Loc { get; set; }
        public string Lot { get; set; }
        public string Stat { get; set; }
        public string Override { get; set; }
        public string CustItem { get; set; }
        public string CoRelease { get; set; }
        public string ReasonCode { get; set; }
        public string UM { get; set; }
        public string RtnToStk { get; set; }
        public string ShipperNum { get; set; }
        public string NoteExistsFlag { get; set; }
        public string RecordDate { get; set; }
        public string ErrorMessage { get; set; }
        public string CanOverride { get; set; }
        public string InWorkflow { get; set; }
    }
}
