/*
 * Stand-in for the phone itself: where the app's screen output goes, where answers to message
 * boxes come from, where saved pictures land, and the UI thread's dispatcher, which runs queued
 * work (ad answers, WebClient completions) one item at a time after the current input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Microsoft.Phone
{
    public static class PhoneDevice
    {
        public static TextWriter Output = Console.Out;
        public static TextReader Input = Console.In;
        public static string PicturesFolder = Path.Combine(AppContext.BaseDirectory, "Pictures");

        private static readonly Queue<Action> queue = new Queue<Action>();
        private static int operationsUnderWay;

        public static void BeginInvoke(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>
        /// Runs what was queued, waiting for asynchronous operations under way to post their
        /// completions, until nothing is left or the app has ended.
        /// </summary>
        public static void RunPending()
        {
            while (!System.Windows.Application.Current.IsTerminated)
            {
                Action next;
                lock (queue)
                {
                    while (queue.Count == 0 && operationsUnderWay > 0)
                        Monitor.Wait(queue);
                    if (queue.Count == 0)
                        return;
                    next = queue.Dequeue();
                }
                next();
            }
        }

        internal static void Print(string line)
        {
            Output.WriteLine(line);
        }

        internal static void MakeUiThread()
        {
            lock (queue)
                queue.Clear();
            SynchronizationContext.SetSynchronizationContext(new UiContext());
        }

        private sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

            public override void OperationStarted() => Interlocked.Increment(ref operationsUnderWay);

            public override void OperationCompleted()
            {
                lock (queue)
                {
                    operationsUnderWay--;
                    Monitor.PulseAll(queue);
                }
            }
        }
    }
}
