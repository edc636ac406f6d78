using System;
using System.IO;
using System.Threading;
using Obvono.Example;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obvono.Tests
{
    /// <summary>
    /// The app, started once as the example starts it (Forms keeps its state in statics), and what
    /// the phone printed.
    /// </summary>
    static class Phone
    {
        static Page page;

        static Phone()
        {
            StartOutput = Capture(() => page = Program.Start());
        }

        public static string StartOutput { get; }

        public static MainPage Page => (MainPage)page;

        /// <summary>
        /// Runs the action and returns what the app printed meanwhile.
        /// </summary>
        public static string Capture(Action action)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        public static T OnMain<T>(Func<T> read)
        {
            return Device.InvokeOnMainThreadAsync(read).Result;
        }

        /// <summary>
        /// Waits up to five seconds for the condition, read on the main thread.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100; i++)
            {
                if (OnMain(condition))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
        }
    }
}
