/*
 * Carries the mesh of one face into proximity estimation as a COM dual interface: a reference
 * number, node coordinates, and four element lists for three- and six-node triangles and four- and
 * eight-node quads. Each list has an Alloc taking a count, a Num reporting one, an Add and a Get
 * by uint index. Element entries are uint arrays whose declared native length matches the node
 * count of the shape, so the four lists differ only in that length and in how Quad8 is read back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ProximityDetection
{
    /// <summary>
    /// Interface to input face of region for proximity estimation.
    /// </summary>
    [ComImport,
    Guid("f491799c-cfef-4ea9-bd74-83a288325279"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFaceMeshRegionInput
    {
        [DispId(1)]
        uint FaceReference { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocNodeCoordinates([In] uint iNumCoord);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumNodeCoordinates();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeCoordinate([In] uint iNodeIndex, double x, double y, double z);

        /// <summary>
        /// Reads one node's coordinates back through three out doubles.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void GetNodeCoordinate([In] uint iNodeIndex, out double x, out double y, out double z);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocTri3Elements([In] uint iNumElems);

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumTri3Elements();

        /// <summary>
        /// Three entries per element, matching the declared native length of three.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTri3Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] iElementIndexList);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTri3Element([In] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] uint[] iElementIndexList);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocTri6Elements([In] uint iNumElems);

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumTri6Elements();

        /// <summary>
        /// Six entries per element, twice the three of the linear triangle.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void AddTri6Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] uint[] iElementIndexList);

        /// <summary>
        /// The caller passes a six-entry array for the callee to fill for the element at the given
        /// index.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTri6Element([In] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst = 6)] uint[] iElementIndexList);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocQuad4Elements([In] uint iNumElems);

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumQuad4Elements();

        /// <summary>
        /// Four entries per element, matching SizeConst = 4.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        void AddQuad4Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 4)] uint[] iElementIndexList);

        /// <summary>
        /// The caller supplies a four-entry array to be filled for the element at the given index.
        /// </summary>
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void GetQuad4Element([In] uint iElemIndex, [MarshalAs(UnmanagedType.LPArray, SizeConst =4)] uint[] iElementIndexList);

        /// <summary>
        /// Sizes the quad8 list. Its Add and Get below are the only pair in this interface whose
        /// signatures differ from one another.
        /// </summary>
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        void AllocQuad8Elements([In] uint iNumElems);

        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumQuad8Elements();

        /// <summary>
        /// Eight node indices are marshalled per quadratic quad, so all eight indices cross the
        /// boundary.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        void AddQuad8Element([In, MarshalAs(UnmanagedType.LPArray, SizeConst = 8)] uint[] iElementIndexList);

        /// <summary>
        /// Unlike the other getters this returns a new array instead of filling one the caller
        /// passes, and its marshalled length is eight.
        /// </summary>
        [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.LPArray, SizeConst = 8)]
        uint[] GetQuad8Element([In] uint iElemIndex);
    }
}
