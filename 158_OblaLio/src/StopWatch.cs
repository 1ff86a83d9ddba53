/*
 * Accumulates named elapsed-millisecond totals between StartTiming and StopTiming and writes them
 * to Trace. A caller takes a tick value from Start and hands it with a name to Stop, which adds
 * the difference to that name's total. All shared state sits behind one lock. A null dictionary
 * means timing is off, so outside a session Start returns 0 and Stop does nothing.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace OblaLio
{
    public static class StopWatch
    {
        public static void StartTiming()
        {
            lock (access)
            {
                // Replaces any previous dictionary, so totals from an earlier session are dropped.
                timers = new Dictionary<string, long>();
                startTime = Time;
            }
        }

        public static void StopTiming()
        {
            lock (access)
            {
                if (timers != null && timers.Count > 0)
                {
                    // Entries at or below one percent of the summed totals are omitted; e.g.
                    // totals 500 and 3 sum to 503, the threshold is 5, and only the 500 entry
                    // prints.
                    long noiseLevel = 0;
                    foreach (long time in timers.Values)
                        noiseLevel += time;
                    noiseLevel /= 100;

                    Trace.WriteLine("============ Timing Info ============");
                    Trace.WriteLine("Time overall: " + (Time - startTime));
                    foreach (var kvp in timers)
                        if (kvp.Value > noiseLevel)
                            Trace.WriteLine("< " + kvp.Key + " > > > " + kvp.Value);
                    Trace.WriteLine("============ End Timing =============");
                }
                timers = null;
            }
        }

        static long startTime;

        public static long Start()
        {
            lock (access)
            {
                if (timers == null)
                    return 0;       //failsafe in case someone is trying to time while timing is off

                return Time;
            }
        }

        public static void Stop(string name, long start)
        {
            lock (access)
            {
                if (timers == null)
                    return;       //failsafe in case someone is trying to time while timing is off

                ThreadUnsafeRegister(name, Time - start);
            }
        }

        static void Register(string name, long increment)
        {
            lock (access)
            {
                ThreadUnsafeRegister(name, increment);
            }
        }

        static void ThreadUnsafeRegister(string name, long increment)
        {
            if (timers == null)
                return;
            long value;
            // Repeated names accumulate; a new name starts from 0.
            if (!timers.TryGetValue(name, out value))
                value = 0;
            timers[name] = value + increment;
        }

        static long Time
        {
            get { return Environment.TickCount; } 
        }

        static readonly object access = new object();
        static IDictionary<string, long> timers = null;
    }
}
