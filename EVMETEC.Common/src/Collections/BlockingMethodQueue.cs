using System;
using System.Collections.Concurrent;
using System.Threading;
using EVMETEC.Common.Logging;

namespace EVMETEC.Common.Collections
{
    /// <summary>
    /// Runs the methods added to it, in order, on a fixed number of background workers.
    /// </summary>
    public sealed class BlockingMethodQueue : IDisposable
    {
        public static readonly Action<Exception> NoAction = e => { };

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly Thread[] _workers;

        /// <summary>
        /// Receives what a queued method throws; by default it is logged.
        /// </summary>
        public Action<Exception> ExceptionAction { get; set; } = e => Logger.Write(e, LogLevels.Error);

        public BlockingMethodQueue(int workers)
        {
            _workers = new Thread[workers];
            for (int i = 0; i < workers; i++)
            {
                _workers[i] = new Thread(Work) { IsBackground = true, Name = nameof(BlockingMethodQueue) };
                _workers[i].Start();
            }
        }

        public void Add(Action method) => _queue.Add(method);

        private void Work()
        {
            foreach (var method in _queue.GetConsumingEnumerable())
            {
                try
                {
                    method();
                }
                catch (Exception e)
                {
                    ExceptionAction?.Invoke(e);
                }
            }
        }

        /// <summary>
        /// Takes no more methods and waits until the queued ones have run.
        /// </summary>
        public void Dispose()
        {
            _queue.CompleteAdding();
            foreach (var worker in _workers)
                worker.Join();
            _queue.Dispose();
        }
    }
}
