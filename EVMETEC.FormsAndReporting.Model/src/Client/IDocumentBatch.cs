/*
 * Merges the batch identifier and batch sequence contracts into one interface, without adding
 * members.
 */
using System.Xml.Serialization;
using EVMETEC.FormsAndReporting.Model.Common;

namespace EVMETEC.FormsAndReporting.Model.Client
{
    public interface IDocumentBatch : IHasDocumentBatchId, IHasDocumentBatchSequence
    {
    }
}
