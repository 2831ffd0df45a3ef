/*
 * Describes a batch summary: its identifier, the client and request ids, a document count, a
 * status string, and a list of associated documents.
 */
using System.Collections.Generic;
using EVMETEC.FormsAndReporting.Model.Common;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model.Client
{
    public interface IDocumentBatchInfo : IHasDocumentBatchId, IHasClientRequest
    {
        int DocumentCount { get; set; }
        string BatchStatus { get; set; }
        IList<IDocumentAssociation> AssociatedDocuments { get; set; }
    }
}
