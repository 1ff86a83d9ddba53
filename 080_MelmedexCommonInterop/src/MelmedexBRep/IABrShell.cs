/*
 * Describes a shell as a COM dual interface. From a shell, callers reach its faces, edges and
 * oriented faces, the body that holds it, and its face use. The shell also reports closed and void
 * flags and a volume. Each getter is forwarded by the runtime to the native object, and the DispId
 * order must match the native type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{

    [Guid("872991d9-34c1-4f0d-9f6c-8e977e4e9145")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrShell
    {
        [DispId(1)]
        IABrFaceColl Faces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(2)]
        IABrEdgeColl Edges
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Leads upward to the owning surface body, while Faces and Edges lead downward.
        /// </summary>
        [DispId(3)]
        IABrSurfaceBody Body
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Returned as a plain int with no bool marshaling, like IsVoid below.
        /// </summary>
        [DispId(4)]
        int IsClosed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        int IsVoid
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }

        /// <summary>
        /// Read from the native object as a double, with no unit conversion done on this side.
        /// </summary>
        [DispId(6)]
        double Volume
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }

        [DispId(7)]
        IABrFaceUse Use
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Each entry pairs a face with a sense through IABrOrientedCell, whose Cell must be cast
        /// back to the face interface.
        /// </summary>
        [DispId(8)]
        IABrOrientedCellColl OrientedFaces
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
