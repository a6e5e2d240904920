/*
 * Runs each scheduled action once after its delay, posting it to the SynchronizationContext
 * captured when the scheduler was built, usually the UI thread. Each pending action owns a
 * one-shot Timer kept in _timers. The timers, and the _disposed flag under the same lock, let
 * Dispose cancel every pending action.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace IXRIRIX.Common.Misc
{
    /// <summary>
    /// Runs actions once after a delay, on the synchronization context of the thread that
    /// created the scheduler.
    /// </summary>
    public class Scheduler : IDisposable
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly List<Timer> _timers = new List<Timer>();
        private bool _disposed;

        public void ScheduleAction(TimeSpan delay, Action action)
        {
            lock (this._timers)
            {
                if (this._disposed)
                {
                    return;
                }

                Timer timer = null;
                // The timer is created idle and started with Change only after the variable is
                // assigned, so the callback never sees timer as null.
                timer = new Timer(_ =>
                {
                    lock (this._timers)
                    {
                        // A callback already queued when Dispose ran finds _disposed set and drops
                        // its action.
                        if (this._disposed)
                        {
                            return;
                        }

                        this._timers.Remove(timer);
                        timer.Dispose();
                    }

                    // Posted outside the lock so the action runs on the captured context without
                    // holding it.
                    this._context.Post(__ => action(), null);
                });
                this._timers.Add(timer);
                // An infinite period makes the timer fire once only.
                timer.Change(delay, Timeout.InfiniteTimeSpan);
            }
        }

        public void Dispose()
        {
            lock (this._timers)
            {
                this._disposed = true;
                this._timers.ForEach(t => t.Dispose());
                this._timers.Clear();
            }
        }
    }
}
