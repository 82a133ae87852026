/*
 * Lets one thread wait until a fixed number of others have each signalled once, by counting down
 * from total and setting a manual reset event when the count reaches zero.
 */
using System;
using System.Threading;

namespace VelveNix.Map
{
    public class MultipleThreadResetEvent : IDisposable
    {
        private readonly ManualResetEvent _done;
        private readonly int _total;
        private long _current;

        public MultipleThreadResetEvent(int total)
        {
            _total = total;
            _current = total;
            _done = new ManualResetEvent(false);
        }

        /// <summary>  
        /// 标记自己，如果是最后一个标记者，则通知等待线程  
        /// </summary>  
        public void SetOne()
        {
            // Interlocked.Decrement keeps the count exact under concurrent calls, so exactly one
            // caller sees zero and sets the event.
            if (Interlocked.Decrement(ref _current) == 0)
            {
                _done.Set();
            }
        }

        /// <summary>  
        /// 等待通知  
        /// </summary>  
        public void WaitAll()
        {
            _done.WaitOne();
        }

        public void Dispose()
        {
            _done.Dispose();
        }
    }
}
