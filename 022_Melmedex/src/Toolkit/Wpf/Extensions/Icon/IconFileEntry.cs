using System.Runtime.InteropServices;

namespace Melmedex.Toolkit.Wpf.Extensions.Icon
{
    /// <summary>
    /// One image's directory entry in an .ico/.cur file (ICONDIRENTRY).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IconFileEntry
    {
        /// <summary>
        /// Width in pixels; 0 means 256.
        /// </summary>
        public byte Width;

        /// <summary>
        /// Height in pixels; 0 means 256.
        /// </summary>
        public byte Height;

        /// <summary>
        /// Number of palette colors; 0 when the image has no palette.
        /// </summary>
        public byte Colors;

        /// <summary>
        /// Reserved, always 0.
        /// </summary>
        public byte Reserved;

        /// <summary>
        /// Icon: color planes. Cursor: hotspot x.
        /// </summary>
        public short Parameter1;

        /// <summary>
        /// Icon: bits per pixel. Cursor: hotspot y.
        /// </summary>
        public short Parameter2;

        /// <summary>
        /// Size of the image data in bytes.
        /// </summary>
        public int Size;

        /// <summary>
        /// Offset of the image data from the start of the file.
        /// </summary>
        public int Offset;
    }
}
