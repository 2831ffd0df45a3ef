using System;
using System.Collections.Concurrent;
using System.Threading;

namespace EvlaVia.Helpers.Reports
{
    /// <summary>
    /// Runs document jobs (report exports, printing) one at a time on one worker thread. <see cref="Run"/> waits for its job,
    /// so a caller can use the file the job wrote; a job that starts another job runs it in place.
    /// </summary>
    public sealed class DocumentJobQueue
    {
        public static DocumentJobQueue Instance { get; } = new DocumentJobQueue();

        [ThreadStatic]
        private static bool isQueueThread;

        /// <summary>Whether the calling code runs as a document job.</summary>
        public static bool IsOnQueueThread => isQueueThread;

        private readonly BlockingCollection<Job> jobs = new BlockingCollection<Job>();
        private int pendingCount, completedCount, failedCount, timedOutCount;

        public int PendingCount => pendingCount;
        public int CompletedCount => completedCount;
        public int FailedCount => failedCount;
        public int TimedOutCount => timedOutCount;

        private DocumentJobQueue()
        {
            new Thread(Work) { IsBackground = true, Name = "DocumentJobQueue" }.Start();
        }

        /// <summary>Runs the job after the ones before it and waits for it, at most for the timeout when one is given.</summary>
        public void Run(string description, Action action, TimeSpan? timeout = null)
        {
            var job = new Job { Description = description, Action = action };
            if (IsOnQueueThread)
            {
                Execute(job);
                return;
            }

            Interlocked.Increment(ref pendingCount);
            jobs.Add(job);
            if (!job.Done.Wait(timeout ?? Timeout.InfiniteTimeSpan))
            {
                Interlocked.Increment(ref timedOutCount);
                LogHelper.LogMessage("Document job timed out after " + timeout.Value.TotalSeconds + "s: " + description);
            }
        }

        private void Work()
        {
            isQueueThread = true;
            foreach (var job in jobs.GetConsumingEnumerable())
            {
                Interlocked.Decrement(ref pendingCount);
                Execute(job);
            }
        }

        private void Execute(Job job)
        {
            try
            {
                job.Action();
                Interlocked.Increment(ref completedCount);
            }
            catch (Exception ex)
            {
                Interlocked.Increment(ref failedCount);
                LogHelper.LogMessage("Document job failed: " + job.Description + Environment.NewLine + ex);
            }
            finally
            {
                job.Done.Set();
            }
        }

        private class Job
        {
            public string Description;
            public Action Action;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        }
    }
}
