/*
 * Contract for a document producer: one method each builds a form or a report, and
 * GenerateAndPublish accepts either through the shared base. Three events report status text, a
 * finished document and exceptions.
 */
using System;
using EVMETEC.FormsAndReporting.Model.Common;

namespace EVMETEC.FormsAndReporting.Model.Server
{
    public interface IDocumentProcessing
    {
        IDocument GetFormsDocument(IGenerateForm generateForm);
        IDocument GetReportDocument(IGenerateReport generateReport);
        IDocument GenerateAndPublish(IGenerateDocumentBase generateDocument);
        event EventHandler<string> DocumentProcessingStatus;
        event EventHandler<IDocument> DocumentProcessingComplete;
        event EventHandler<Exception> DocumentProcessingException;
    }
}
