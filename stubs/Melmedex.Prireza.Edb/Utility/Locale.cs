// Stand-in for the electronics layout database library's Locale: its wrapper over the C runtime locale of the native
// engine (setlocale, _configthreadlocale). No native engine stands behind it: the locale names and the per-thread
// mode are kept here, the calling thread's locale for each thread once per-thread mode is on, as the C runtime keeps
// them.
using System;

namespace Melmedex.Prireza.Edb.Utility
{
    public static class Locale
    {
        /// <summary>
        /// The category that stands for every category of the locale.
        /// </summary>
        public const int LC_ALL = 0;

        // The values _configthreadlocale returns for the mode it replaces.
        private const int PerThreadEnabled = 1;
        private const int PerThreadDisabled = 2;

        private static bool perThread;
        private static string processLocale = "C";

        [ThreadStatic]
        private static string threadLocale;

        /// <summary>
        /// Turns the per-thread locale on or off; returns the mode it replaces (1 on, 2 off).
        /// </summary>
        public static int ConfigThreadLocale(bool enable)
        {
            int previous = perThread ? PerThreadEnabled : PerThreadDisabled;
            perThread = enable;
            return previous;
        }

        /// <summary>
        /// The name of the locale in force for the category.
        /// </summary>
        public static string GetLocale(int category)
        {
            return (perThread ? threadLocale : null) ?? processLocale;
        }

        /// <summary>
        /// Sets the locale of the category (of the calling thread in per-thread mode); returns its name.
        /// </summary>
        public static string SetLocale(int category, string locale)
        {
            if (perThread)
                threadLocale = locale;
            else
                processLocale = locale;
            return locale;
        }
    }
}
