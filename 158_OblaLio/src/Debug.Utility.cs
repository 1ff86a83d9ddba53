/*
 * Takes a snapshot of process memory counters, managed heap size after a forced full collection,
 * and a time stamp, then writes it, or its difference from an earlier snapshot, to the debug or
 * trace output. The constructor fills every readonly field once, so a snapshot never changes
 * afterward. Defining TRACE here keeps the Trace.Flush calls in this file compiled in.
 */
#define TRACE

namespace OblaLio {
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    #region TimeAndMemoryUse
    /// <summary>
    /// this is useful for debugging performance or memory leak issues.
    /// </summary>
    public class TimeAndMemoryUse {
        public readonly long VirtualMemorySize;
        public readonly long PeakVirtualMemorySize;
        public readonly long WorkingSet;
        public readonly long PeakWorkingSet;
        public readonly long TotalManagedMemory;
        public readonly long PrivateMemorySize;
        public readonly double Time;

        public TimeAndMemoryUse(bool timefirst)
            : this(timefirst, true) {
        }

        /// <summary>
        /// The process counters are read before the forced collection, so they show memory as it
        /// was before collecting, while TotalManagedMemory shows the heap after it. When timefirst
        /// is false, the time stamp is taken after the collection. Passing false for a start
        /// snapshot and true for an end snapshot keeps both collections outside the interval that
        /// ReportChange measures.
        /// </summary>
        public TimeAndMemoryUse(bool timefirst, bool waitForFinalizers) {
            if (timefirst) {
                Time = SwissClock.SecondsTick;
            }
            using (Process p = Process.GetCurrentProcess()) {
                VirtualMemorySize = p.VirtualMemorySize64;
                PeakVirtualMemorySize = p.PeakVirtualMemorySize64;
                WorkingSet = p.WorkingSet64;
                PeakWorkingSet = p.PeakWorkingSet64;
                PrivateMemorySize = p.PrivateMemorySize64;
            }
            // The collection runs between this pair of calls, and the finally block makes sure the
            // closing call runs even if collecting or measuring throws.
            DisposableLock.StartTryingToAcquireLock();
            try {
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                // waitForFinalizers is passed as GetTotalMemory's forceFullCollection argument;
                // true lets it collect again and wait for finalizers before it returns the size.
                TotalManagedMemory = GC.GetTotalMemory(waitForFinalizers);
            } finally {
                DisposableLock.DoneTryingToAcquireLock();
            }
            if (!timefirst) {
                Time = SwissClock.SecondsTick;
            }
        }

        public void Report() {
            Report(string.Empty);
        }

        /// <summary>
        /// A null or empty prefix gives the plain header. Any exception while writing is caught and
        /// written out, not rethrown.
        /// </summary>
        public void Report(String prefix) {
            try {
                if (!string.IsNullOrEmpty(prefix)) {
                    DebugOrTrace.WriteLine(prefix + " - Current memory use information:");
                } else {
                    DebugOrTrace.WriteLine("Current memory use information:");
                }
                DebugOrTrace.WriteLine(String.Format("   Managed memory use:    {0} bytes", TotalManagedMemory));
                DebugOrTrace.WriteLine(String.Format("   VirtualMemorySize:     {0} bytes", VirtualMemorySize));
                DebugOrTrace.WriteLine(String.Format("   PeakVirtualMemorySize: {0} bytes", PeakVirtualMemorySize));
                DebugOrTrace.WriteLine(String.Format("   WorkingSet:            {0} bytes", WorkingSet));
                DebugOrTrace.WriteLine(String.Format("   PeakWorkingSet:        {0} bytes", PeakWorkingSet));
                DebugOrTrace.WriteLine(String.Format("   PrivateMemorySize:     {0} bytes", PrivateMemorySize));
                Trace.Flush();
            } catch (Exception e) {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(e));
            }
        }

        // used to compare a starting point to the end point
        public void ReportChange(String taskName, TimeAndMemoryUse start) {
            try {
                DebugOrTrace.WriteLine(String.Format("Time to {0}: {1}", taskName, Time - start.Time));
                DebugOrTrace.WriteLine(String.Format("   Managed memory change:        start={0} bytes, end={1} bytes, difference={2} bytes", start.TotalManagedMemory, TotalManagedMemory, TotalManagedMemory - start.TotalManagedMemory));
                DebugOrTrace.WriteLine(String.Format("   VirtualMemorySize change:     start={0} bytes, end={1} bytes, difference={2} bytes", start.VirtualMemorySize, VirtualMemorySize, VirtualMemorySize - start.VirtualMemorySize));
                DebugOrTrace.WriteLine(String.Format("   PeakVirtualMemorySize change: start={0} bytes, end={1} bytes, difference={2} bytes", start.PeakVirtualMemorySize, PeakVirtualMemorySize, PeakVirtualMemorySize - start.PeakVirtualMemorySize));
                DebugOrTrace.WriteLine(String.Format("   WorkingSet change:            start={0} bytes, end={1} bytes, difference={2} bytes", start.WorkingSet, WorkingSet, WorkingSet - start.WorkingSet));
                DebugOrTrace.WriteLine(String.Format("   PeakWorkingSet change:        start={0} bytes, end={1} bytes, difference={2} bytes", start.PeakWorkingSet, PeakWorkingSet, PeakWorkingSet - start.PeakWorkingSet));
                DebugOrTrace.WriteLine(String.Format("   PrivateMemorySize change:     start={0} bytes, end={1} bytes, difference={2} bytes", start.PrivateMemorySize, PrivateMemorySize, PrivateMemorySize - start.PrivateMemorySize));
                Trace.Flush();
            } catch (Exception e) {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(e));
            }
        }
    }
    #endregion
}
