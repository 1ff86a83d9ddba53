using System.Runtime.InteropServices;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The version that begins a web-link graphics snapshot: two marker bytes and a short, read
    /// together as one Int32.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct WebLinkVersion
    {
        public static readonly WebLinkVersion Empty = new WebLinkVersion();

        [FieldOffset(0)]
        public int Int;

        [FieldOffset(0)]
        public byte Byte0;

        [FieldOffset(1)]
        public byte Byte1;

        [FieldOffset(2)]
        public short Short1;
    }
}
