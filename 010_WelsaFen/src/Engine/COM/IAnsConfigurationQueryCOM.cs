/*
 * Declares a COM interface through which managed code asks the native side about a model's
 * structure. It covers child and parent references, the bodies of a part, named parameters, the
 * parent bodies of a topology entity and a component's state, and it reports whether a reference
 * is still alive and what its topology id is. Arguments and most results are native reference or
 * collection interface pointers, which the runtime wraps as managed objects. None of the methods
 * use PreserveSig, so a failing HRESULT surfaces as a managed exception, and each declared return
 * value is the native out-retval.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace WelsaFen.Engine.COM
{

    /// <summary>
    /// This is also bound by vtable order, and its GUID identifies this interface on the native
    /// side. GetChildReferences, GetParentReference and GetComponentState repeat members of
    /// IMimeLixonentQueryCOM, but they occupy this interface's own slots.
    /// </summary>
    [Guid("3756e508-5bef-4283-bba8-85c80c5d2a0f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsConfigurationQueryCOM
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetChildReferences([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM assembly);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCOM GetParentReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetAllBodiesInPart([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM part);
        
        /// <summary>
        /// Marshaled as a single byte, so any nonzero byte reads as true; without I1 a COM method's
        /// bool would be expected as a two-byte VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReferenceAlive([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCOM GetParameterReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component, [MarshalAs(UnmanagedType.BStr), In] string paramName);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetParentBodyReferences([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology);
        
        [return: MarshalAs(UnmanagedType.I4)]
        eEntityState GetComponentState([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);

        /// <summary>
        /// With no MarshalAs, the uint crosses as a plain 32-bit unsigned integer.
        /// </summary>
        uint GetTopoId([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM topology);
    };

}
