// Stand-in for Ans.ComponentSystem.Interop.ANSSTATSTG, the statistics of a component-system stream (laid out like
// COM's STATSTG up to the size, the field its callers read).
using System.Runtime.InteropServices;

namespace Ans.ComponentSystem.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ANSSTATSTG
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwcsName;
        public uint type;
        public ULARGE_INTEGER cbSize;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ULARGE_INTEGER
    {
        public ulong QuadPart;
    }
}
