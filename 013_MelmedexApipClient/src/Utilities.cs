/*
 * Static helpers that query the host machine through ApipWrapper.dll for network membership,
 * location (geo ID, time zone, three-letter country code), graphics card, physical memory,
 * processor and operating system. Each public method makes one or two native calls. String results
 * pass through CustomStringMarshaler, which turns a null or empty native string into string.Empty
 * and frees the native buffer, while memory and core counts come back as unsigned integers and are
 * formatted here. Nothing is cached, so every call queries the library again.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Apip.Client
{
    public static class Utilities
    {
        /// <summary>
        /// Returns true if the current user is determined to be on Melmedex network
        /// </summary>
        public static bool IsUserOnMelmedexNetwork()
        {
            return CSharp_ApipHelper_IsUserOnMELMEDEXNetwork();
        }

        /// <summary>
        /// Method to get GeoId of the computer's location
        /// </summary>
        public static long GetGeoID()
        {
            return CSharp_ApipHelper_GetGeoID();
        }

        /// <summary>
        /// Method to get Timezone of the computer's location
        /// </summary>
        public static String GetTimezone()
        {
            return CSharp_ApipHelper_GetTimezone();
        }

        /// <summary>
        /// Method to get Graphic Card Name
        /// </summary>
        public static String GetGraphicsCardName()
        {
            return CSharp_ApipHelper_GetGraphicsCardName();
        }

        /// <summary>
        /// Method to get Total Physical Memory
        /// </summary>
        public static double GetTotalPhysicalMemoryInGB()
        {
            // The native value is divided by 1024 three times and rounded to a whole number; for
            // example 17,179,869,184 gives 16, and 8,321,499,136 (7.75) gives 8. Math.Round uses
            // banker's rounding, so an exact 7.5 becomes 8 but 6.5 becomes 6.
            return Math.Round(CSharp_ApipHelper_GetTotalPhysicalMemory() / 1024.0 / 1024.0 / 1024.0);
        }

        /// <summary>
        /// Method to get Processor name and Number of Cores
        /// </summary>
        public static String GetProcessorName()
        {
            // Two separate native calls are combined, so name "X" with 4 cores gives "X (4
            // Cores)"; an empty name still yields " (4 Cores)", and the word stays plural for one
            // core.
            return $"{CSharp_ApipHelper_GetProcessorName()} ({CSharp_ApipHelper_GetNumberOfProcessorPhysicalCores()} Cores)";
        }

        /// <summary>
        /// Method to get Operating System Name
        /// </summary>
        public static String GetOperatingSystemName()
        {
            return CSharp_ApipHelper_GetOperatingSystemName();
        }

        public static String GetIso3CountryCode()
        {
            return CSharp_ApipHelper_GetIso3CountryCode();
        }

        #region Native library function declarations

        /// <summary>
        /// The I1 return marshaling reads the native boolean as a single byte rather than the
        /// default four-byte Win32 BOOL.
        /// </summary>
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_IsUserOnMELMEDEXNetwork")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CSharp_ApipHelper_IsUserOnMELMEDEXNetwork();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetGeoID")]
        private static extern long CSharp_ApipHelper_GetGeoID();

        /// <summary>
        /// The custom marshaler converts the returned pointer and then frees it through the
        /// library's delete routine, so callers receive a managed copy.
        /// </summary>
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetTimezone")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipHelper_GetTimezone();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetGraphicsCardName")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipHelper_GetGraphicsCardName();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetTotalPhysicalMemory")]
        private static extern ulong CSharp_ApipHelper_GetTotalPhysicalMemory();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetNumberOfProcessorPhysicalCores")]
        private static extern uint CSharp_ApipHelper_GetNumberOfProcessorPhysicalCores();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetProcessorName")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipHelper_GetProcessorName();


        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetOperatingSystemName")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipHelper_GetOperatingSystemName();

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipHelper_GetIso3CountryCode")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipHelper_GetIso3CountryCode();

        #endregion


    }
}
