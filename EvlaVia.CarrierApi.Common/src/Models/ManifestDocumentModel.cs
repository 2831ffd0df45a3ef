/*
 * Holds one manifest document's details: dates kept as unparsed strings, type, description,
 * status, a URL and raw content bytes.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class ManifestDocumentModel
    {
        public string ManifestDate { get; set; }
        public string ManifestCloseDateTime { get; set; }
        public string DocumentType { get; set; }
        public string Description { get; set; }
        public string DocumentStatus { get; set; }
        public string Url { get; set; }
        public byte[] Data { get; set; }
    }
}
