/*
 * Contract for any type that exposes a settable integer batch sequence value.
 */
namespace EVMETEC.FormsAndReporting.Model.Client
{
    public interface IHasDocumentBatchSequence
    {
        int BatchSequence { get; set; }
    }
}
