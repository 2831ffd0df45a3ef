/*
 * Contract for sending a whole BatchRequest and blocking until its BatchResult comes back.
 */
using EVMETEC.Clients.Common;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2.Batch
{
    public interface IInteractiveBatchClient
    {
        BatchResult ProcessBatch(BatchRequest batch);
    }
}
