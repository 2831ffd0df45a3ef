using System.Threading.Tasks;

namespace EVMETEC.Clients.Common
{
    // internal helper methods and extensions
    static class TaskExtensions
    {
        // this allows calling a task syncronously
        internal static T AwaitResult<T>(this Task<T> task)
        {
            return task.ConfigureAwait(false).GetAwaiter().GetResult();
        }

        internal static void AwaitResult(this Task task)
        {
            task.ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }

}
