/*
 * Declares a three-double vector marshaled as an inline fixed-length native array.
 */
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.idldsgelib
{
    public struct idlDSGeVector3d
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] m_xyz;
    }
}
