/*
 * Holds one output of an event document: its type and document output, its file path and name,
 * target folder, printer and copy count, and email template, plus any error code and message
 * recorded for it.
 */
namespace EvlaVia.Configuration.Entities
{
    public class SLCOutput
    {
        public long Id { get; set; }
        public long? SLCEventDocument_Id { get; set; }

        public string DocumentOutput { get; set; }

        public string OutputType { get; set; }

        public string FilePath { get; set; }

        public string EmailTemplate { get; set; }

        public string FileName { get; set; }

        public string TargetFolder { get; set; }

        /// <summary>
        /// Nullable, so a missing count stays null rather than reading as zero.
        /// </summary>
        public int? NoOfCopies { get; set; }

        public string TargetPrinter { get; set; }
        public string OrderMethod { get; set; }

        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string FormulaName { get; set; }
        public string ParentOrderId { get; set; }
        public virtual SLCEventDocument SLCEventDocument { get; set; }
    }
}
