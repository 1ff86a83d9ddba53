/*
 * Wraps a System.Timers.Timer so that each Start restarts the countdown and the handler runs once
 * when it elapses. Start(object) replaces the data given to the handler, while the parameterless
 * Start keeps the data stored last. Interrupt cancels a pending call.
 */
using System;
using System.Timers;
using Timer = System.Timers.Timer;

namespace OblaLio
{
    public class OneShotTimer : IDisposable
    {
        private readonly Timer timer;
        private readonly OneShotHandler handler;
        private object data;

        /// <summary>A timer that calls <paramref name="handler"/> once, <paramref name="delay"/> milliseconds after each Start.</summary>
        public OneShotTimer(int delay, OneShotHandler handler)
        {
            this.handler = handler;
            timer = new Timer(delay);
            timer.Elapsed += timer_Elapsed;
        }

        public void Start(object data)
        {
            this.data = data;

            // Stopping first makes a repeated Start restart the full delay instead of continuing
            // the current countdown.
            timer.Stop();
            timer.Start();
        }

        public void Start()
        {
            timer.Stop();
            timer.Start();
        }

        public void Interrupt()
        {
            timer.Stop();
        }

        public int Delay
        {
            get { return (int)timer.Interval; }
            set { timer.Interval = value; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            timer.Stop();

            timer.Elapsed -= timer_Elapsed;

            timer.Dispose();
        }

        #endregion

        private void timer_Elapsed(object sender, EventArgs e)
        {
            // Stopping here turns the repeating timer into a single shot. Elapsed is raised on a
            // thread-pool thread, so the handler does not run on the UI thread.
            timer.Stop();
            if (handler != null)
            {
                handler(data);
            }
        }
    }
}
