/*
 * Declares a dual COM interface with setters for a series of native inputs and DomainToRegionMesh
 * to run with them. The setters pass an engine object, a part manager, a project model, a blocking
 * object, five reference-id maps, part-id collections, a transform and several options.
 * DomainToRegionMesh takes a configuration dispatch object, a 16-element transform array, two
 * part-ref-id collections, two int flags and a ref int error. Members shared by name with
 * IIGIcemToExternalGeometryAndMesh carry the same DispIds. Members 4, 5, 9, 10, 12 and 13 exist
 * only here, and DispId 8 names a different member. The original-to-occurrence map has separate
 * add and clear members.
 */
using System;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// The Guid must match the native IID, and the declaration order below defines the vtable, so
    /// members stay in this order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("76b12f60-5408-4a2b-9c72-3c65d6d6a08d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IIGRegionMesh
    {
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetNumCPUs(int newVal);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveAssemblyId(uint newVal);
        
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetActiveAssemblyId(ref uint pVal);
        
        /// <summary>
        /// The engine is passed as a bare IUnknown, so no interface type is checked on the managed
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetICBREngine(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object newVal);
        
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPartManager(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr newVal);
        
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveProjModel(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object newVal);
        
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveBlocking(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object newVal);
        
        /// <summary>
        /// All five maps are typed object and marshaled as IUnknown, so swapping two arguments
        /// still compiles and only the position tells the native side which map is which.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProjIdToRefIdMaps(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object pntRefMap, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object crvRefMap, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object srfRefMap, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object bdyRefMap, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object origCrvRefMap);
        
        /// <summary>
        /// The collection crosses as an IAnsUINTColl interface pointer; a null reference crosses as
        /// a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveParts(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl activePartRefIds);
        
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetFullToCurrentPartIdx(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mapFullToCurrentPartIdx);
        
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTransform(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object piTransform);
        
        /// <summary>
        /// The two collections share one type, so passing them in the wrong order compiles without
        /// error. The parameter name orginalPartRefIds is spelled as in DomainToRegionMesh. Status
        /// comes back through error as well as through any HRESULT exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddToOriginalToOccurrenceRefIdMap(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl orginalPartRefIds, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl occurrencePartRefIds, 
            ref int error);
        
        /// <summary>
        /// This member has no error parameter, so a failure can surface only as an exception from a
        /// failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ClearOriginalToOccurrenceRefIdMap();
        
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetReadBlockAssociations(int newVal);
        
        /// <summary>
        /// This signature matches LoadDomain in IIGIcemToExternalGeometryAndMesh, including DispId
        /// 15.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LoadDomain(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string domainFile, 
            ref int error);
        
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetDefeatureTolerance(double newVal);
        
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetProcessNamedSelections(sbyte newVal);
        
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMaxMeshDimension(int newVal);
        
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetMixedOrderDummyNodeIds(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl mixedOrderDummyNodeIds);
        
        /// <summary>
        /// The argument order differs from ExportAsExternalGeometryAndMesh: here transMat is second
        /// and two IAnsUINTColl collections follow, so a call copied from one to the other fails to
        /// compile rather than binding silently. transMat, like the other transform array, should
        /// hold at least 16 doubles, because SizeConst does not resize the managed array.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DomainToRegionMesh(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            object regMeshConfigPtr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)]
            double[] transMat,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl orginalPartRefIds, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl occurrencePartRefIds, 
            int initialize, 
            int finalize, 
            ref int error);
    }
}
