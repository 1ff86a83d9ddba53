/*
 * Declares a dual COM interface through which .NET code drives a native object: a series of
 * setters each pass one value or one COM interface pointer, and ExportAsExternalGeometryAndMesh
 * then passes a configuration dispatch object, a part manager, a 16-element transform array, two
 * int flags and a ref int for status. Each call goes through the runtime's COM interop layer to
 * the native object that implements this IID. LoadDomain and the export report status twice:
 * through their ref int error, and as an exception if the native method returns a failing HRESULT.
 * The declarations themselves enforce no call order.
 */
using System;

namespace Melmedex.Common.Interop.IcemGateway
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the native one with that IID, so the Guid
    /// must match it exactly. InterfaceIsDual means early-bound calls use vtable slots in the order
    /// the members are declared below, while the DispIds serve late-bound IDispatch calls.
    /// Reordering, inserting or removing a member shifts the slots and sends calls to the wrong
    /// native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("fd0e6962-3f50-4696-8c95-3c402b28b292")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IIGIcemToExternalGeometryAndMesh
    {
        /// <summary>
        /// InternalCall leaves the body to the runtime, which forwards the call to the COM object.
        /// Because PreserveSig is absent, a failing HRESULT from any member of this interface
        /// surfaces as an exception, usually COMException, instead of a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetNumCPUs(int newVal);
        
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveAssemblyId(uint newVal);
        
        /// <summary>
        /// The native side writes the result back through the ref uint. C# requires the variable to
        /// be definitely assigned before it is passed, so initialise it first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetActiveAssemblyId(ref uint pVal);
        
        /// <summary>
        /// The DispIds here match those of the same-named members of IIGRegionMesh. The gaps at 4,
        /// 5, 9, 10, 12 and 13 are numbers that IIGRegionMesh uses for its extra members. The
        /// argument is typed object and marshaled as IUnknown, so the managed side checks no
        /// interface type; a managed object passed here is exposed to native code through a COM
        /// callable wrapper.
        /// </summary>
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
        /// DispId 8 is SetProjIdToRefIdMaps in IIGRegionMesh, so late-bound code must not assume a
        /// DispId means the same member in both interfaces. UnmanagedType.Interface passes the
        /// IAnsUINTColl interface pointer itself rather than a bare IUnknown.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSetActiveMaterialFamilies(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl activeMaterialFamilies);
        
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTransform(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            object piTransform);
        
        /// <summary>
        /// The flag crosses as a plain 32-bit int; this interface gives it no range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetReadBlockAssociations(int newVal);
        
        /// <summary>
        /// The marshaler copies domainFile into a BSTR for the duration of the call and frees it
        /// afterwards; a null string crosses as a null BSTR. The error value set by native code is
        /// separate from any exception raised for a failing HRESULT.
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
        
        /// <summary>
        /// This flag is a single signed byte, unlike the int flags of SetReadBlockAssociations and
        /// SetMaxMeshDimension, so values above 127 do not fit.
        /// </summary>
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
        /// regMeshConfigPtr must support IDispatch or marshaling fails before the call. For a
        /// double[] in-parameter, the marshaler passes a pointer to the array's elements.
        /// SizeConst=16 does not resize a shorter managed array, so pass one with at least 16
        /// elements.
        /// </summary>
        [System.Runtime.InteropServices.DispId(99)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ExportAsExternalGeometryAndMesh(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            object regMeshConfigPtr, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            Melmedex.Common.Interop.DSPartMgr.IPmPartMgr newVal,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=16)]
            double[] transMat, 
            int initialize, 
            int finalize, 
            ref int error);
    }
}
