// Stand-in of the Android host: the UI thread. One thread runs a queue of work with a
// SynchronizationContext that posts back to it, as Android's main looper does.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Android.Host
{
    public sealed class UiLooper : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread;

        public UiLooper()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var work in queue.GetConsumingEnumerable())
            {
                try { work(); }
                catch (Exception e) { Device.Crash(e); }
            }
        }

        public void Enqueue(Action work)
        {
            if (!queue.IsAddingCompleted) queue.Add(work);
        }

        public void EnqueueDelayed(Action work, long millis)
        {
            if (millis <= 0) { Enqueue(work); return; }
            Task.Delay(TimeSpan.FromMilliseconds(millis)).ContinueWith(_ => Enqueue(work));
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        /// <summary>Runs work on the UI thread and waits for it; at once when already on it.</summary>
        public void Invoke(Action work)
        {
            if (IsCurrent) { work(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { work(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Invoke<T>(Func<T> work)
        {
            T result = default;
            Invoke(() => { result = work(); });
            return result;
        }

        public void Quit() => queue.CompleteAdding();
    }
}
