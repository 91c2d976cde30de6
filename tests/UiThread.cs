using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// The one thread every test that builds a control runs on, as the program has one UI thread.
    /// Mono's WindowsFormsSynchronizationContext posts to the thread that built the process's first
    /// control, so notices posted while a form test runs on another thread are never handled.
    /// </summary>
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        static UiThread()
        {
            var thread = new Thread(() =>
            {
                foreach (Action action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try { test(); }
                    catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }
    }
}
