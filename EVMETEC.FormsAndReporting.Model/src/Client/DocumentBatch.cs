/*
 * A plain settable pair of a batch identifier and an integer sequence, satisfying IDocumentBatch.
 */
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model.Client
{
    public class DocumentBatch : IDocumentBatch
    {
        public virtual string BatchId { get; set; }
        public virtual int BatchSequence { get; set; }
    }
}
