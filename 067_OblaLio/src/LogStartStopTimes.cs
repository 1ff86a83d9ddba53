/*
 * Traces a timestamped "start" line when created and a single "ended" line on the first Dispose,
 * to time one action.
 */
using System;
using System.Diagnostics;

namespace OblaLio
{
    class LogStartStopTimes: IDisposable
    {
        string action ;
        public LogStartStopTimes(string action)
        {
            this.action = action ;
            LogTimedString("start " + action) ;
        }

        private static void LogTimedString(string s)
        {
            Trace.WriteLine(s, DateTime.Now.ToString("T"));
        }

        public void Dispose()
        {
            // The action is cleared after its end line is written, so later Dispose calls write
            // nothing more.
            if (string.IsNullOrEmpty(action))
                return ;

            LogTimedString("ended " + action) ;
            action = string.Empty ;
        }
    }

}
