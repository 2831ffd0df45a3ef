/*
 * Declares the document format and type enums and a set of single-property interfaces. These
 * compose into IDocument and into IGenerateDocumentBase, the shared shape of a generation request.
 * GenerateDocumentBase implements every request member as a virtual auto-property and leaves
 * parsing of raw document links abstract. IGenerateForm adds the form datastream bytes, and
 * IGenerateReport adds database connection details.
 */
using EVMETEC.FormsAndReporting.Model.Client;
using EVMETEC.FormsAndReporting.Model.Server;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model.Common
{
    /// <summary>
    /// The values are explicit and non-contiguous, so any code that casts to or from int depends on
    /// them and they must not be renumbered. Data contract serialization writes the member names,
    /// not the numbers.
    /// </summary>
    [DataContract]
    public enum DocumentFormat
    {
        [EnumMember]
        CrystalReport = 1,
        [EnumMember]
        Word = 3,
        [EnumMember]
        PDF = 5,
        [EnumMember]
        Excel = 15,
        [EnumMember]
        Xml = 13
    }

    /// <summary>
    /// Unspecified is 0 and therefore default(DocumentType), so an unset field reads as
    /// Unspecified.
    /// </summary>
    [DataContract]
    public enum DocumentType
    {
        [EnumMember]
        Unspecified = 0,
        [EnumMember]
        Form = 1,
        [EnumMember]
        Report = 2
    }

    public interface IDocument:IHasDocumentFormat, IHasDocumentId
    {
        DocumentType DocumentType { get; set; }
        string DocumentName { get; set; }
        string FileName { get; set; }
        string DocumentContentType { get; set; }
        byte[] DocumentData { get; set; }
    }

    public interface IHasDocumentType
    {
        DocumentType DocumentType { get; set; }
    }

    public interface IHasDocumentFormat
    {
        DocumentFormat DocumentFormat { get; set; }
    }

    public interface IHasDocumentId
    {
        string DocumentId { get; set; }
    }

    /// <summary>
    /// Extending IHasClientId means every client request carries both a client id and a request id.
    /// </summary>
    public interface IHasClientRequest : IHasClientId
    {
        string RequestId { get; set; }
    }

    public interface IHasClientId
    {
        string ClientId { get; set; }
    }

    public interface IFormDatastreamParameters
    {
        byte[] DatastreamXml { get; set; }
    }

    public interface IGenerateDocumentBase : IHasDocumentId, IHasDocumentFormat, IHasDocumentType, IHasClientRequest, IHasPublishResponse, IHasDocumentBatch
    {
        bool CompressDocument { get; set; }
        string DocumentLinksRaw { get; set; }
        string RenderingTarget { get; set; }
        List<DocumentAssociation> DocumentAssociations { get; set; }
        /// <summary>
        /// Turns a raw link string into association objects; each implementing class decides the
        /// format it accepts.
        /// </summary>
        List<DocumentAssociation> GenerateDocumentAssociations(string rawDocumentLinks);
    }

    public interface IHasPublishResponse
    {
        bool PublishResponse { get; set; }
    }

    /// <summary>
    /// The base properties carry no DataMember, so data contract serialization writes only the
    /// members a subclass re-declares with DataMember.
    /// </summary>
    [DataContract]
    public abstract class GenerateDocumentBase : IGenerateDocumentBase
    {
        public abstract List<DocumentAssociation> GenerateDocumentAssociations(string rawDocumentLinks);
        public virtual bool CompressDocument { get; set; }
        public virtual string DocumentLinksRaw { get; set; }
        public virtual List<DocumentAssociation> DocumentAssociations { get; set; }
        public virtual string DocumentId { get; set; }
        public virtual DocumentFormat DocumentFormat { get; set; }
        public virtual DocumentType DocumentType { get; set; }
        public virtual string RequestId { get; set; }
        public virtual string ClientId { get; set; }
        public virtual bool PublishResponse { get; set; }
        public virtual Client.DocumentBatch Batch { get; set; }
        public virtual string RenderingTarget { get; set; }
    }

    public interface IGenerateForm : IGenerateDocumentBase, IFormDatastreamParameters
    {
    }

    public interface IGenerateReport : IGenerateDocumentBase, IReportingDbParameters
    {
    }
}
