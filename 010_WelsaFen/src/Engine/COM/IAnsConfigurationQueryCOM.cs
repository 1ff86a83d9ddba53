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
        ReferenceManager.COM.IAnsModelerReferenceCollCOM GetChildReferences([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM assembly);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IAnsModelerReferenceCOM GetParentReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IAnsModelerReferenceCollCOM GetAllBodiesInPart([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM part);
        
        /// <summary>
        /// The native result is a single byte, as MarshalAs I1 declares. Declaring it as the
        /// default 4-byte bool would read the wrong width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsReferenceAlive([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM topology);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IAnsModelerReferenceCOM GetParameterReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM component, [MarshalAs(UnmanagedType.BStr), In] string paramName);
        
        /// <summary>
        /// This returns a collection because one topology entity can belong to several bodies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IAnsModelerReferenceCollCOM GetParentBodyReferences([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM topology);
        
        [return: MarshalAs(UnmanagedType.I4)]
        eEntityState GetComponentState([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM component);

        /// <summary>
        /// This method has no MarshalAs, so the unsigned 32-bit id is returned directly.
        /// </summary>
        uint GetTopoId([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IAnsModelerReferenceCOM topology);
    };

}
