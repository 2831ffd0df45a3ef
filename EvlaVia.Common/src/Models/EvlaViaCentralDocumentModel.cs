using EvlaVia.Common.Models.EOD;
using System.Collections.Generic;

namespace EvlaVia.Common.Models
{
    public class EvlaViaCentralDocumentModel : IEvlaViaCentralDocument
    {
        public List<EODEmailMessage> EmailMessages { get; set; } = new List<EODEmailMessage>();
        public string EmailAddresses { get; set; }
        public long? EmailTemplateId { get; set; }
        public long? MasterEmailTemplateId { get; set; }
        public byte[] PDFReport { get; set; }
    }
}
