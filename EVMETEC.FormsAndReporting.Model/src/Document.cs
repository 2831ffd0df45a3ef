/*
 * Document is the data contract for a produced document. It carries the client and request ids,
 * type, id, names, content type and raw bytes, plus an optional batch, a format, a response status
 * and links to other documents. The format defaults to PDF, the status to an empty ResponseStatus
 * and the association list to empty, all on construction.
 */
using EVMETEC.FormsAndReporting.Model.Client;
using EVMETEC.FormsAndReporting.Model.Common;
using EVMETEC.FormsAndReporting.Model.Server;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract]
    public class Document : IDocument, IHasDocumentBatch, IHasResponseStatus
    {
        [DataMember]
        public virtual string ClientId { get; set; }
        [DataMember]
        public virtual string RequestId { get; set; }
        [DataMember]
        public virtual DocumentType DocumentType { get; set; }
        [DataMember]
        public virtual string DocumentId { get; set; }
        [DataMember]
        public virtual string DocumentName { get; set; }
        [DataMember]
        public virtual string FileName { get; set; }
        [DataMember]
        public virtual string DocumentContentType { get; set; }
        /// <summary>
        /// Holds the document content as raw bytes; DocumentContentType describes them.
        /// </summary>
        [DataMember]
        public virtual byte[] DocumentData { get; set; }
        /// <summary>
        /// Unlike most members, Batch and DocumentAssociations are not virtual, so subclasses
        /// cannot override them.
        /// </summary>
        [DataMember]
        public DocumentBatch Batch { get; set; }
        [DataMember]
        public virtual DocumentFormat DocumentFormat { get; set; } = DocumentFormat.PDF;
        [DataMember]
        public virtual ResponseStatus ResponseStatus { get; set; } = new ResponseStatus();
        [DataMember]
        public List<DocumentAssociation> DocumentAssociations { get; set; } = new List<DocumentAssociation>();
    }
}
