/*
 * Bundles a manifest result: success flag, documents, errors and exception text; both lists start
 * null until assigned.
 */
using System.Collections.Generic;


namespace EvlaVia.CarrierApi.Common.Models
{
    public class ManifestResponseModel
    {

        public bool IsSuccess { get; set; }
        public List<ManifestDocumentModel> ManifestDocuments { get; set; }
        public List<ErrorModel> Errors { get; set; } 
        public string Exception { get; set; }

    }
}
