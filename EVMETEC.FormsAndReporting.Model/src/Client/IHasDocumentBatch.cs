/*
 * Lets a type carry a concrete DocumentBatch, not an interface, through its Batch property.
 */
using EVMETEC.FormsAndReporting.Model.Common;

namespace EVMETEC.FormsAndReporting.Model.Client
{
    public interface IHasDocumentBatch
    {
        DocumentBatch Batch { get; set; }
    }
}
