using System;

namespace SyreNor
{
    /// <summary>
    /// Reports the process bitness from the pointer size.
    /// </summary>
    static class Build
    {
        /// <summary>
        /// Returns true if the process is 64 bit
        /// </summary>
        public static bool Is64Bit
        {
            get { return IntPtr.Size == 8; }
        }

    }
}
