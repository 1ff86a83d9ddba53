/*
 * Offers per-topology-id queries on a native object through a vtable-only COM interface: reference
 * type, active flag, owning body and cell ids. It also covers marking, updating a cell, and hit
 * detection and ray piercing from 3-element float point and vector arrays. With no DispIds on most
 * members, declaration order alone ties each method to its native slot.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.MelmedexBRepTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9d4fec15-1fc4-47ae-baf5-e4034b648863"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IABrBRepIUO
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetReferenceType([In] uint ulTopoId, out uint ulRefType);

        /// <summary>
        /// ref int means the caller supplies storage that the native call can write into.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IsCellActive([In] uint ulTopoId, ref int bIsActive);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void MarkTopo([In] uint ulTopoId, [In] uint ulColor, [In] uint ulClsId, [MarshalAs(UnmanagedType.BStr), In] string bsTip, [In] ref float pPnt3df, [In] ref float pVec3df);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DumpStats([In] ref uint pFILE);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetVirtualTopology([MarshalAs(UnmanagedType.Interface)] out IABrVirtualTopology ppiVT);

        /// <summary>
        /// The In, Out ref value is sent in and may be overwritten on return, so initialise it
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOwningBody([In] uint dsTopoId, [In, Out] ref uint dsBodyTopoId);

        /// <summary>
        /// pCellIds comes back as a raw IntPtr rather than a marshaled array; copy pNumCellIds ints
        /// out of it with Marshal.Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCellIds([In] int iDim, out int pNumCellIds, out IntPtr pCellIds);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateTopoCell([MarshalAs(UnmanagedType.Interface), In] IABrTopoCell piTopoCell, [In] eABrTopoType eType, [In] int iSizeIntArray, [In] ref int iArray, [In] int iSizeDblArray, [In] ref double dArray, [MarshalAs(UnmanagedType.Interface), In] IABrEvaluator piEval);

        /// <summary>
        /// SizeConst 3 makes pnt and vector fixed 3-element arrays; rad, cflags and the two out
        /// collections pass unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetect([MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] pnt, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] vector, [In] float rad, [In] uint cflags, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl hitList, [MarshalAs(UnmanagedType.Interface)] out IAnsDoubleColl distList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HitDetectEntity([In] uint topoId, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] pnt, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] vector, [In] float tolRad, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dPnt);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RayPierce([In] uint topoId, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] pnt, [MarshalAs(UnmanagedType.LPArray, SizeConst=3), In] float[] vector, [In] float tolRad, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZColl dPntColl);

        [DispId(1)]
        int AnyBodiesContainSingleFaceWithNoGeometrySurface { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
    }
}
