/*
 * A TextWriterTraceListener that does not write directly: each Write or WriteLine wraps the base
 * call in a delegate and adds it to a BlockingMethodQueue, which runs it later. The queue is
 * created lazily under a per-instance lock by every constructor and by the MsgQueue getter. Close
 * detaches and disposes the queue before closing the writer.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using EVMETEC.Common.Collections;

namespace EVMETEC.Common.Logging
{
    public class QueuingTextWriterTraceListener : TextWriterTraceListener, IDisposable
    {
        public QueuingTextWriterTraceListener()
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(Stream s)
            : base(s)
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(Stream s, string name)
            : base(s, name)
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(TextWriter tw)
            : base(tw)
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(TextWriter tw, string name)
            : base(tw, name)
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(string fileName)
            : base(fileName)
        {
            CreateMsgQueue();
        }

        public QueuingTextWriterTraceListener(string fileName, string name)
            : base(fileName, name)
        {
            CreateMsgQueue();
        }

        /// <summary>
        /// Each access calls CreateMsgQueue, so a write after Close makes a new queue instead of
        /// hitting a null field.
        /// </summary>
        private BlockingMethodQueue MsgQueue
        {
            get
            {
                CreateMsgQueue();
                return _logMsgQueue;
            }
        }

        /// <summary>
        /// Double creation is avoided by checking for null inside the lock, making concurrent first
        /// writers share one queue.
        /// </summary>
        private void CreateMsgQueue()
        {
            lock (_queueCreationLock)
            {
                if (_logMsgQueue == null)
                {
                    // The queue is built with 1 as its constructor argument and uses its NoAction
                    // value as the handler for exceptions from queued writes.
                    _logMsgQueue = new BlockingMethodQueue(1)
                    {
                        ExceptionAction = BlockingMethodQueue.NoAction
                    };
                }
            }
        }

        public override void Write([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] string message)
        {
            // The lambda captures the message and calls base.Write, so the text reaches the
            // underlying writer only when the queue runs it.
            MsgQueue.Add(() => base.Write(message));
        }

        public override void WriteLine([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] string message)
        {
            MsgQueue.Add(() => base.WriteLine(message));
        }

        public override void Write([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object o)
        {
            MsgQueue.Add(() => base.Write(o));
        }

        public override void WriteLine([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")] object o)
        {
            MsgQueue.Add(() => base.WriteLine(o));
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        public override void Close()
        {
            // Interlocked.Exchange takes the queue and nulls the field in one step, so concurrent
            // Close calls dispose it at most once.
            Interlocked.Exchange(ref _logMsgQueue, null)?.Dispose();
            base.Close();
        }

        #region Fields

        private BlockingMethodQueue _logMsgQueue;
        private readonly object _queueCreationLock = new object();

        #endregion
    }
}
