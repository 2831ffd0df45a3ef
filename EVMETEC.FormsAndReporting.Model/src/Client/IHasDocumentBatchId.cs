/*
 * Contract for any type that exposes a settable string batch identifier.
 */
namespace EVMETEC.FormsAndReporting.Model.Client
{
    public interface IHasDocumentBatchId
    {
        string BatchId { get; set; }
    }
}
