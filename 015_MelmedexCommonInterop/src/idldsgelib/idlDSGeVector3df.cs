/*
 * Declares a three-float vector marshaled as an inline fixed-length native array.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.idldsgelib
{
    public struct idlDSGeVector3df
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] m_xyz;
    }
}
