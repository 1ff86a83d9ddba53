/*
 * Declares point, vector, matrix and CSys value types, each a struct holding one array that
 * ByValArray marshals inline. The native struct therefore holds SizeConst elements in place of a
 * pointer. default(T) leaves the array null, so managed code assigns an array of the stated length
 * before marshalling, e.g. new double[3] for idlDSGePoint3d.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.idldsgelib
{
    public struct idlDSGeCSys
    {
        /// <summary>
        /// double[12]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public double[] m_data;
    }

    public struct idlDSGeMatrix3d
    {
        /// <summary>
        /// double[16]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public double[] m_entry;
    }

    public struct idlDSGePoint2d
    {
        /// <summary>
        /// double[2]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public double[] m_xy;
    }
    /// <summary>
    /// The f variants hold float rather than double, so idlDSGePoint2df takes 8 bytes inline
    /// against 16 for idlDSGePoint2d.
    /// </summary>
    public struct idlDSGePoint2df
    {
        /// <summary>
        /// float[2]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public float[] m_xy;
    }

    public struct idlDSGePoint3d
    {
        /// <summary>
        /// double[3]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public double[] m_xyz;
    }

    public struct idlDSGePoint3df
    {
        /// <summary>
        /// float[3]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public float[] m_xyz;
    }

    /// <summary>
    /// Same layout as idlDSGePoint2d, but a distinct type with no conversion between the two.
    /// </summary>
    public struct idlDSGeVector2d
    {
        /// <summary>
        /// double[2]
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public double[] m_xy;
    }
}
