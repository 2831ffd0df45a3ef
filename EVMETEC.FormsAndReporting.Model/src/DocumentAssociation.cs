/*
 * A data contract link from a document to another document, identified by DocumentId and described
 * by a name, a Uri and an association type.
 */
using EVMETEC.FormsAndReporting.Model.Client;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract]
    public class DocumentAssociation : IDocumentAssociation
    {
        [DataMember]
        public virtual DocumentAssociationType AssociationType { get; set; }
        /// <summary>
        /// Marked required, so data contract deserialization fails when the incoming data has no
        /// DocumentId element.
        /// </summary>
        [DataMember(IsRequired = true)]
        public virtual string DocumentId { get; set; }
        /// <summary>
        /// Excluded from both data contract and XmlSerializer output, so metadata set here is not
        /// sent along with the association.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public virtual DocumentAssociationMeta Meta { get; set; }
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Uri { get; set; }
    }
}
