/*
 * Describes one configured document: its name, creation condition, optional processing formula,
 * output kind and targets (file path, folder, printer, copy count, email template), plus its
 * linked SLCEventDocument rows.
 */
namespace EvlaVia.Configuration.Entities
{
    using System;
    using System.Collections.Generic;

    public class SLCDocument
    {
        public SLCDocument()
        {
            // Starts the collection empty so new instances can add links without a null check.
            this.SLCEventDocuments = new HashSet<SLCEventDocument>();
        }
    
        public long Id { get; set; }
        public string DocumentName { get; set; }
        public string CreateDocumentIf { get; set; }
        public bool IsProcessingFormula { get; set; }
        public string ProcessingFormula { get; set; }
        public string Output { get; set; }
        public string OutputType { get; set; }
        public string FilePath { get; set; }
        public string EmailTemplate { get; set; }
        public string TargetFolder { get; set; }
        public Nullable<int> NoOfCopies { get; set; }
        public string TargetPrinter { get; set; }
        public string OrderMethod { get; set; }
    
        public virtual ICollection<SLCEventDocument> SLCEventDocuments { get; set; }
    }
}
