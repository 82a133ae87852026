/*
 * Count-down event for waiting on a fixed number of worker threads. Each finished worker calls
 * SetOne. WaitAll blocks until the count reaches zero, so SetOne must be called exactly total
 * times for the waiter to be released.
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

        public void SetOne()
        {
            // Interlocked makes the decrement atomic across threads; only the call that brings the
            // count to exactly zero sets the event.
            if (Interlocked.Decrement(ref _current) == 0) _done.Set();
        }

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
