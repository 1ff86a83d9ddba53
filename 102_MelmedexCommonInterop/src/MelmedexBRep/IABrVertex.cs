/*
 * Declares the dual COM interface for a topological vertex. It links the vertex to its edges,
 * faces and owning surface bodies through collection objects, exposes its position as an IAnsXYZ
 * and a settable tolerance, and compares or exports the vertex through native calls. Late-bound
 * callers reach members by DispId; early-bound calls follow member order, which must match the
 * native interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
    [ComImport]
    [Guid("ac88a7d3-f599-417d-8a71-5ddfc8b1b075")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IABrVertex
    {
        [DispId(1)]
        uint Id
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(2)]
        Melmedex.Common.Interop.MelmedexBRep.IABrEdgeColl Edges
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(3)]
        Melmedex.Common.Interop.MelmedexBRep.IABrFaceColl Faces
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(4)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ Point
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(5)]
        Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBodyColl Bodies
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Tolerance is the only writable member. Its getter and setter share DispId 6, so late
        /// binding treats them as one property.
        /// </summary>
        [DispId(6)]
        double Tolerance
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(6)]
            [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        /// <summary>
        /// The result uses COM's default boolean form for interface methods, a VARIANT_BOOL, not a
        /// 4-byte Win32 BOOL. dTolerance is passed on its own and is separate from the Tolerance
        /// property.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.MelmedexBRep.IABrVertex piOther, [In] double dTolerance);
        [DispId(8)]
        Melmedex.Common.Interop.MelmedexBRep.eABrCellClass CellClass
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// piExp is passed as a raw IUnknown, so any COM object can be handed in, and the native
        /// side decides which interface it needs.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportAsBody([In, MarshalAs(UnmanagedType.IUnknown)] object piExp);
    }
}
