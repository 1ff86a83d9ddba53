using System.Runtime.InteropServices;

namespace Melmedex.Toolkit.Wpf.Extensions.Native
{
    /// <summary>
    /// The Win32 POINT structure: a point in physical screen pixels.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativePoint
    {
        /// <summary>
        /// The x-coordinate.
        /// </summary>
        public int X;

        /// <summary>
        /// The y-coordinate.
        /// </summary>
        public int Y;
    }
}
