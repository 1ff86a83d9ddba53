using System;
using System.Diagnostics;
using System.Threading;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// Runs beside a translation in the translator process. Every heartbeat it writes an empty
    /// line to the standard output, which the calling program takes as "still working"; the
    /// percentage of translated bodies is written as a line of its own when it changes. When the
    /// calling program signals the named cancel event, the counters answer false and the
    /// translator process is ended.
    /// </summary>
    public class TranslationMonitor : ITranslationProgressReporter, IDisposable
    {
        private readonly Process process;
        private readonly EventWaitHandle cancelEvent;
        private readonly Timer heartbeat;
        private readonly object sync = new object();
        private int totalBodies;
        private int translatedBodies;
        private int bodyFaces;
        private int translatedFaces;
        private int lastPercent = -1;
        private bool cancelled;

        public TranslationMonitor(Process process, int heartbeatSec, string cancelEventName)
        {
            this.process = process;
            if (!string.IsNullOrEmpty(cancelEventName))
            {
                EventWaitHandle handle;
                if (EventWaitHandle.TryOpenExisting(cancelEventName, out handle))
                    this.cancelEvent = handle;
            }

            if (heartbeatSec > 0)
                this.heartbeat = new Timer(this.OnHeartbeat, null, heartbeatSec * 1000, heartbeatSec * 1000);
        }

        private bool IsCancelled()
        {
            if (!this.cancelled && this.cancelEvent != null && this.cancelEvent.WaitOne(0))
                this.cancelled = true;
            return this.cancelled;
        }

        private void OnHeartbeat(object state)
        {
            lock (this.sync)
            {
                if (this.IsCancelled())
                {
                    Trace.WriteLine("Translation cancelled by the calling program");
                    Trace.Flush();
                    this.process.Kill();
                    return;
                }

                Console.Out.WriteLine();
                Console.Out.Flush();
            }
        }

        private bool Report()
        {
            lock (this.sync)
            {
                if (this.totalBodies > 0)
                {
                    double done = this.translatedBodies;
                    if (this.bodyFaces > 0)
                        done += Math.Min(1.0, (double)this.translatedFaces / this.bodyFaces);
                    int percent = Math.Min(99, (int)(100.0 * done / this.totalBodies));
                    if (percent != this.lastPercent)
                    {
                        this.lastPercent = percent;
                        Console.Out.WriteLine(percent);
                        Console.Out.Flush();
                    }
                }

                return !this.IsCancelled();
            }
        }

        public bool IncrementTranslatedBodyCount()
        {
            this.translatedBodies++;
            this.translatedFaces = 0;
            this.bodyFaces = 0;
            return this.Report();
        }

        public bool IncrementTranslatedFaceCount()
        {
            this.translatedFaces++;
            return this.Report();
        }

        public void SetBodyFaceCount(int numBodyFaces)
        {
            this.bodyFaces = numBodyFaces;
            this.translatedFaces = 0;
        }

        public void SetTotalBodyCount(int numBodies)
        {
            this.totalBodies = numBodies;
            this.translatedBodies = 0;
        }

        public void Dispose()
        {
            if (this.heartbeat != null)
                this.heartbeat.Dispose();
            if (this.cancelEvent != null)
                this.cancelEvent.Dispose();
        }
    }
}
