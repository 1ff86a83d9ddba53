using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using OblaLio.Win32;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This will store global information about the current frame.
    /// </summary>
    internal static class FrameInfo
    {
        // frame rates
        private static double lastStatsUpdateTime;
        /// <summary>
        /// Frame count at the last stats update, read together with LastStatsUpdateTime.
        /// </summary>
        private static uint lastStatsUpdateFrames;
        private static float frameRate;
        // pre-defined frame stats
        private static int currentFrameNumber;
        private static string frameStats = null;

        // frame stats drawing
        private static string staticFrameStats = "{0} fps";
        private static bool statsVisible = true;

        #region Properties

        /// <summary>
        /// In absolute time.
        /// </summary>
        public static double LastStatsUpdateTime
        {
            get { return lastStatsUpdateTime; }
            set { lastStatsUpdateTime = value; }
        }
        public static uint LastStatsUpdateFrames
        {
            get { return lastStatsUpdateFrames; }
            set { lastStatsUpdateFrames = value; }
        }
        /// <summary>
        /// FPS take over the last frame.
        /// </summary>
        public static float CurrentFrameRate
        {
            get { return frameRate; }
            set { frameRate = value; }
        }

        /// <summary>
		/// Current frame number.
		/// </summary>
		public static int CurrentFrameNumber
        {
            get { return currentFrameNumber; }
            set { currentFrameNumber = value; }
        }
        /// <summary>
        /// Frame stats string.
        /// </summary>
        public static string FrameStats
        {
            get { return frameStats; }
            set { frameStats = value; }
        }
        /// <summary>
        /// Static frame stats to format by amount of frames.
        /// </summary>
        public static string StaticFrameStats
        {
            get { return staticFrameStats; }
            set { staticFrameStats = value; }
        }

        private static long ticksPerSecond;
        public static long TicksPerSecond
        {
            get { return ticksPerSecond; }
            set { ticksPerSecond = value; }
        }
        public static bool StatsVisible
        {
            get { return statsVisible; }
            set { statsVisible = value; }
        }
        #endregion

        /// <summary>
        /// High definition clock
        /// </summary>
        public static double GetAbsoluteTime()
        {
            // The counter frequency is read once, when first needed, and cached; the result is in
            // seconds.
            if (ticksPerSecond == 0)
            {
                UnsafeNativeMethods.QueryPerformanceFrequency(ref ticksPerSecond);
            }
            long time = 0;
            UnsafeNativeMethods.QueryPerformanceCounter(ref time);

            // For example 3,000,000 ticks at 10,000,000 ticks per second gives 0.3 s.
            return (double)time / TicksPerSecond;
        }
    }
}
