using EvlaVia.Common.Models.EOD;
using System.Collections.Generic;

namespace EvlaVia.Common.Models
{
    public interface IEvlaViaCentralDocument
    {
        /// <summary>
        /// use to send list of messages send to email templates
        /// </summary>
        List<EODEmailMessage> EmailMessages { get; set; }

        /// <summary>
        /// use to send email to the address supplied by the template
        /// </summary>
        string EmailAddresses { get; set; }

        /// <summary>
        /// use to give an email body text 
        /// </summary>
        long? EmailTemplateId { get; set; }

        // for reprinting documents, optional
        byte[] PDFReport { get; set; }
    }
}
