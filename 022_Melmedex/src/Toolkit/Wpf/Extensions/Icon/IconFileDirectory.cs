using System.Runtime.InteropServices;

namespace Melmedex.Toolkit.Wpf.Extensions.Icon
{
    /// <summary>
    /// The header at the start of an .ico/.cur file (ICONDIR): reserved (0), type, image count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IconFileDirectory
    {
        /// <summary>
        /// Reserved, always 0.
        /// </summary>
        public short Reserved;

        /// <summary>
        /// Whether the file holds icons or cursors.
        /// </summary>
        public IconFileType Type;

        /// <summary>
        /// The number of images in the file.
        /// </summary>
        public short Count;
    }
}
