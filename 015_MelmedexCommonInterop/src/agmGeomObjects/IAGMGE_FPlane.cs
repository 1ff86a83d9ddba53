/*
 * Declares a COM interface, reached through IUnknown, that converts points between local, world
 * and 2D datum coordinates. It also hands out its sketches, grid and base face as further
 * interfaces and exposes undo and redo calls. Members map to vtable slots in declaration order.
 * Most results come back through out parameters, while the undo queries, GetIgnoreUndoCreation and
 * IsActive return ints directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.agmGeomObjects
{
    [ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("E2FCE301-2720-4492-BEC4-E85491170DB9")]
	public interface IAGMGE_FPlane
	{
        /// <summary>
        /// The point struct goes in by value and the converted point is written back through out;
        /// worldToLocal below is the mirror signature with the roles swapped.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void localToWorld([In] idldsgelib.idlDSGePoint3d pLocal, out idldsgelib.idlDSGePoint3d pWorld);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void worldToLocal([In] idldsgelib.idlDSGePoint3d pWorld, out idldsgelib.idlDSGePoint3d pLocal);

        /// <summary>
        /// The sketch count is reported as a uint, matching the unsigned index that getSketch
        /// takes, so a negative index cannot be expressed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNumSketches(out uint nSketches);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSketch([In] uint index, [MarshalAs(UnmanagedType.Interface)] out  IAGMGE_FSketch ppSketch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGrid([MarshalAs(UnmanagedType.Interface)] out IAGMGE_Grid ppGrid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPObjType(out agmTypes.ansPObjType type);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPobjOrigin(out double data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPobjOrigin([In] ref double data);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void datumDistance([In] agmTypes.idlDatumPoint3dRep p1, [In] agmTypes.idlDatumPoint3dRep p2, out double distance);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void transformLocalTo2dDatum([In] agmTypes.idlDatumPoint3dRep p1, out idldsgelib.idlDSGePoint2d p2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void transform2dDatumToLocal([In] idldsgelib.idlDSGePoint2d p1, out idldsgelib.idlDSGePoint3d p2);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPlaneNormal(out double normal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseFace([MarshalAs(UnmanagedType.Interface)] out IAGMGE_Face face);
        /// <summary>
        /// The four undo and redo queries return an int flag straight from the native call rather
        /// than through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int undoEmpty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int redoEmpty();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int undoValid();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int redoValid();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void undo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void redo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void addSectionHeaderMarkerUndoRecord();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void undoLastSectionHeader();
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetIgnoreUndoCreation();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetIgnoreUndoCreation([In] int ignore);
        /// <summary>
        /// nEdges comes back as a raw IntPtr whose memory the marshaler neither copies nor frees,
        /// so the caller reads it through Marshal; nChains goes in and may come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getChainData([In] int chType, [In, Out] ref int nChains, out System.IntPtr nEdges);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setVectorVisible([In] int isActive);
	};
}
