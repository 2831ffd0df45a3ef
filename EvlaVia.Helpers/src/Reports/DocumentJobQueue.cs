using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace EvlaVia.Helpers.Reports
{
    /// <summary>
    /// Runs document jobs (report exports, printing) one at a time. <see cref="Run"/> waits for its job, so a caller can use
    /// the file the job wrote; a job that starts another job runs it in place. A job that outlasts its timeout is left behind
    /// and the queue goes on with the next one.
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

        /// <summary>Runs the job after the ones queued before it and waits until it has ended or timed out.</summary>
        public void Run(string description, Action action, TimeSpan? timeout = null)
        {
            if (IsOnQueueThread)
            {
                Execute(description, action);
                return;
            }

            var job = new Job { Description = description, Action = action, Timeout = timeout };
            Interlocked.Increment(ref pendingCount);
            jobs.Add(job);
            job.Done.Wait();
        }

        private void Work()
        {
            foreach (var job in jobs.GetConsumingEnumerable())
            {
                Interlocked.Decrement(ref pendingCount);
                var task = Task.Factory.StartNew(() =>
                {
                    isQueueThread = true;
                    try { Execute(job.Description, job.Action); }
                    finally { isQueueThread = false; }
                }, TaskCreationOptions.LongRunning);

                if (!task.Wait(job.Timeout ?? Timeout.InfiniteTimeSpan))
                {
                    Interlocked.Increment(ref timedOutCount);
                    LogHelper.LogMessage("Document job timed out after " + job.Timeout.Value.TotalSeconds + "s: " + job.Description);
                }
                job.Done.Set();
            }
        }

        private void Execute(string description, Action action)
        {
            try
            {
                action();
                Interlocked.Increment(ref completedCount);
            }
            catch (Exception ex)
            {
                Interlocked.Increment(ref failedCount);
                LogHelper.LogMessage("Document job failed: " + description + Environment.NewLine + ex);
            }
        }

        private class Job
        {
            public string Description;
            public Action Action;
            public TimeSpan? Timeout;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
        }
    }
}
