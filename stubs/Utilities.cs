// Stand-in for the BelveNex host SDK (BelveNex.Plugins.Utilities): TimeConstrainedRepeater, which repeats a
// condition at an interval until it changes or a timeout passes.
using System;
using System.Diagnostics;
using System.Threading;

namespace BelveNex.Plugins.Utilities
{
    public class TimeConstrainedRepeater
    {
        private readonly TimeSpan _interval;
        private readonly TimeSpan _timeout;

        public TimeConstrainedRepeater(TimeSpan interval, TimeSpan timeout)
        {
            _interval = interval;
            _timeout = timeout;
        }

        /// <summary>Calls the condition every interval while it returns repeatWhile; true when the timeout stopped it.</summary>
        public bool DoWhile(Func<bool> condition, bool repeatWhile = false)
        {
            var watch = Stopwatch.StartNew();
            while (condition() == repeatWhile)
            {
                if (watch.Elapsed >= _timeout) return true;
                Thread.Sleep(_interval);
            }
            return false;
        }
    }
}
