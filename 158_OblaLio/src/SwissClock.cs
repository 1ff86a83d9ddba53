/*
 * Measures elapsed seconds with the Windows high-resolution performance counter. The static
 * constructor stores the counter frequency and a starting count once. SecondsTick divides the
 * counts elapsed since then by that frequency. FormatDebugTime turns such seconds into text for
 * logs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace OblaLio {
    public class SwissClock {
        private static long m_Frequency;
        private static long m_StartTime;
        private static bool hasTimer;

        static SwissClock() {
            // The frequency call's result becomes HasTimer, and the starting count makes
            // SecondsTick measure from class initialization.
            hasTimer = QueryPerformanceFrequency(ref m_Frequency);
            QueryPerformanceCounter(ref m_StartTime);
        }

        [DllImport("kernel32", EntryPoint="QueryPerformanceCounter"),
         SuppressUnmanagedCodeSecurity]
        private static extern bool QueryPerformanceCounter(ref long PerformanceCount);

        [DllImport("kernel32", EntryPoint="QueryPerformanceFrequency"),
         SuppressUnmanagedCodeSecurity]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        // true if we have a hi-res timer; if false the performance will be really rotten
        public static bool HasTimer {
            get {
                return hasTimer;
            }
        }

        public static double SecondsTick {
            get { 
                try {
                    long tmpTime = 0;
                    QueryPerformanceCounter(ref tmpTime);
                    // E.g. a frequency of 10,000,000 and 25,000,000 elapsed counts give 2.5
                    // seconds.
                    return (double)(tmpTime - m_StartTime) / (double)m_Frequency;
                } catch (Exception) {
                    return 0.0;
                }
            } 
        }

        public static string FormatDebugTime(double seconds) {
            // The default format gives three decimals, so 2.5 becomes 2.500.
            return FormatDebugTime(seconds, "{0:F3}");
        }
        
        public static string FormatDebugTime(double seconds, string format) {
            try {
                if (DebugKeys.ContainsKey(DebugKeys.DebugDoNotLogTimes)) {
                    return "NA";
                }
                return string.Format(format, seconds);
            }
            catch (Exception ex) {
                return ex.Message;
            }
        }
    }
}
