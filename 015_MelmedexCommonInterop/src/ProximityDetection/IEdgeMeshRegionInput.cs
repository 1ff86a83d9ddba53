/*
 * Carries the mesh of one edge into proximity estimation as a COM dual interface: a reference
 * number, a list of node coordinates, and lists of two-node and three-node line elements. Each
 * list has the same four calls: Alloc takes a count, Num reports one, Add stores an entry and Get
 * reads one back by uint index. Elements are passed as uint arrays whose declared native length
 * equals the number of entries per element.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection
{
    /// <summary>
    /// Interface to input edge of region for proximity estimation.
    /// </summary>
    [ComImport,
    Guid("d9da55a9-8f66-4606-af44-4d869fe50cd5"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IEdgeMeshRegionInput
    {
        [DispId(1)]
        uint EdgeReference { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocNodeCoordinates([In] uint iNumCoord);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumNodeCoordinates();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeCoordinate([In] uint iNodeIndex, double x, double y, double z);

        /// <summary>
        /// Coordinates come back through three separate out doubles rather than an array or struct.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodeCoordinate([In] uint iNodeIndex, out double x, out double y, out double z);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocLine2Elements([In] uint iNumElems);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumLine2Elements();

        /// <summary>
        /// The array is marshalled as a native pointer with a declared fixed length of two, one
        /// entry per element.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void AddLine2Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] uint[] iElementIndexList);

        /// <summary>
        /// The caller supplies a two-entry array for the callee to fill, and the index picks which
        /// stored element is read.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void GetLine2Element([In] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] uint[] iElementIndexList);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocLine3Elements([In] uint iNumElems);

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumLine3Elements();

        /// <summary>
        /// Works like AddLine2Element but with three entries per element, matching SizeConst = 3.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void AddLine3Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] iElementIndexList);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void GetLine3Element([In] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] iElementIndexList);
    }
}
