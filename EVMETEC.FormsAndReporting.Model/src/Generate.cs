/*
 * GenerateForm and GenerateReport are the two concrete generation requests. Each re-declares the
 * base properties with DataMember so they enter its contract. DocumentType is left out of the
 * contract and instead initialized to Form or Report. Each also adds its own payload: form
 * datastream XML bytes, or database and report-server connection details. Only GenerateForm parses
 * raw document links into associations.
 */
using EVMETEC.FormsAndReporting.Model.Client;
using EVMETEC.FormsAndReporting.Model.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract]
    public class GenerateForm : GenerateDocumentBase, IGenerateForm, IHasDocumentBatch
    {
        [DataMember]
        public override string ClientId { get; set; }
        [DataMember]
        public override string RequestId { get; set; }
        [DataMember]
        public override DocumentBatch Batch { get; set; }
        [DataMember]
        public override string DocumentId { get; set; }
        [DataMember]
        public override DocumentFormat DocumentFormat { get; set; }
        /// <summary>
        /// Not a data member, so it is not part of the form contract; the initializer fixes it to
        /// Form on construction.
        /// </summary>
        public override DocumentType DocumentType { get; set; } = DocumentType.Form;
        [DataMember]
        public override bool CompressDocument { get; set; }
        [DataMember]
        public virtual byte[] DatastreamXml { get; set; }
        [DataMember]
        public override bool PublishResponse { get; set; }
        [DataMember]
        public override string DocumentLinksRaw{ get; set; }
        [DataMember]
        public override List<DocumentAssociation> DocumentAssociations { get; set; } = new List<DocumentAssociation>();
        /// <summary>
        /// Reads the input as pipe-separated triples of id, name and Uri. For example,
        /// "A1|Invoice|u1|B2|Notes|u2" splits into 6 parts, giving 6 / 3 = 2 associations. Null,
        /// empty or whitespace input returns an empty list.
        /// </summary>
        public override List<DocumentAssociation> GenerateDocumentAssociations(string rawDocumentLinks)
        {
            var associations = new List<DocumentAssociation>();

            if (!string.IsNullOrWhiteSpace(rawDocumentLinks))
            {
                // Parts are not trimmed, so spaces around a pipe stay in the resulting values, and
                // adjacent pipes give empty strings.
                var linkParts = rawDocumentLinks.Split('|');

                // Integer division drops one or two leftover parts. For example, "a|b|c|d" has 4
                // parts and yields 1 association, so "d" is ignored.
                var numberOfAssociations = linkParts.GetLength(0) / 3;

                for (var i = 0; i < numberOfAssociations; i++)
                {
                    // Triple i occupies indexes 3i, 3i+1 and 3i+2. For i = 1 these are 3, 4 and 5.
                    var indexDocumentId = 3 * i;
                    var indexDocumentName = 1 + (3 * i);
                    var indexDocumentUri = 2 + (3 * i);

                    // AssociationType is left at its default, LinkedDocument, and Meta is left
                    // null.
                    var association = new DocumentAssociation();
                    association.DocumentId = linkParts[indexDocumentId];
                    association.Name = linkParts[indexDocumentName];
                    association.Uri = linkParts[indexDocumentUri];

                    associations.Add(association);
                }
            }

            // The result is never null; with no usable triples it is empty.
            return associations;
        }
    }

    [DataContract]
    public class GenerateReport : GenerateDocumentBase, IGenerateReport, IHasDocumentBatch
    {
        [DataMember]
        public override string ClientId { get; set; }
        [DataMember]
        public override string RequestId { get; set; }
        [DataMember]
        public override DocumentBatch Batch { get; set; }
        [DataMember]
        public override string DocumentId { get; set; }
        [DataMember]
        public override DocumentFormat DocumentFormat { get; set; }
        /// <summary>
        /// Not a data member, so it is not part of the report contract; the initializer fixes it to
        /// Report on construction.
        /// </summary>
        public override DocumentType DocumentType { get; set; } = DocumentType.Report;
        [DataMember]
        public override bool CompressDocument { get; set; }
        [DataMember]
        public virtual string ServerName { get; set; }
        [DataMember]
        public virtual string DatabaseName { get; set; }
        [DataMember]
        public virtual string UserId { get; set; }
        [DataMember]
        public virtual string Password { get; set; }
        [DataMember]
        public override bool PublishResponse { get; set; }
        [DataMember]
        public override string DocumentLinksRaw { get; set; }
        /// <summary>
        /// GenerateReport marks RenderingTarget as a data member, unlike GenerateForm, so it is
        /// part of the report contract only.
        /// </summary>
        [DataMember]
        public override string RenderingTarget { get; set; }
        [DataMember]
        public virtual string ReportServerName { get; set; }
        [DataMember]
        public virtual string ReportDatabaseName { get; set; }
        [DataMember]
        public override List<DocumentAssociation> DocumentAssociations { get; set; } = new List<DocumentAssociation>();
        /// <summary>
        /// Returns a new empty list for any input, so raw links on a report request produce no
        /// associations through this method.
        /// </summary>
        public override List<DocumentAssociation> GenerateDocumentAssociations(string rawDocumentLinks)
        {
            return new List<DocumentAssociation>();
        }
    }
}
