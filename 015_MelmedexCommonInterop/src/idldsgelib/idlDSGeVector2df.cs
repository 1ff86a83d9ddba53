/*
 * Declares a two-float vector that marshals as an inline fixed-length native array.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.idldsgelib
{
    public struct idlDSGeVector2df
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public float[] m_xy;
    }
}
