/*
 * Declares the managed view of a COM 3×3 matrix that can be filled from nine doubles or from three
 * rows, read back one row or column at a time, and combined with vectors and other matrices.
 * transpose and setOrthogonal return nothing, so they act on the object they are called on.
 * inverse and dotProduct hand back an ICAEMatrix3X3, and the vector products hand back an
 * ICAEVector3D.
 */
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
    [ComImport]
    [Guid("9196a2c6-bc64-48ee-b2b8-befe9e152e8a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICAEMatrix3X3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        double determinant();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEMatrix3X3 inverse();

        /// <summary>
        /// The bool results and setOrthogonal's argument use the COM default VARIANT_BOOL
        /// marshaling, since no MarshalAs is given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool isEqual([In, MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pICAEMat);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool isOrthogonal();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void setOrthogonal([In] bool bValue);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector3D postMultiplyByVector([In, MarshalAs(UnmanagedType.Interface)] ICAEVector3D pICAEVector3D);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEVector3D preMultiplyByVector([In, MarshalAs(UnmanagedType.Interface)] ICAEVector3D pICAEVector3D);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICAEMatrix3X3 dotProduct([In, MarshalAs(UnmanagedType.Interface)] ICAEMatrix3X3 pICAEVector3D);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(9)]
        void transpose();

        /// <summary>
        /// Pass nine elements, one for each entry of the 3×3 matrix. The array reaches the native
        /// side as a plain pointer with no length attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        void setMatrix([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 9)] double[] dMat);

        /// <summary>
        /// Each of dX, dY and dZ is one row of three doubles, which matches SizeConst 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(11)]
        void setMatrixByRow([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dX, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dY, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dZ);

        /// <summary>
        /// The caller allocates dRow with three elements before the call. As an [Out] array of
        /// doubles, it is filled in place by the native side, and eDir selects the row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(12)]
        void getRow([In] _eANS_Directions eDir, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dRow);

        /// <summary>
        /// Same contract as getRow, but eDir selects a column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(13)]
        void getColumn([In] _eANS_Directions eDir, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dColumn);
    }
}
