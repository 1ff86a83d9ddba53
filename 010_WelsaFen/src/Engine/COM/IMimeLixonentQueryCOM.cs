/*
 * Declares the COM interface for querying a model component. It gives the component's name, type,
 * transform, children and parent, parameters looked up by name or numeric id, and its state. It
 * also lists all attributes or those of one type, all parameters, and planes. Each call takes a
 * reference interface pointer identifying the component and returns a single reference, a
 * reference collection, an IAnsTransform, a BSTR or an enum value. Members bind to native vtable
 * slots by declaration order, so their order here must match the native interface.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgrTypes;

namespace WelsaFen.Engine.COM
{
    [Guid("6547b1fd-1c08-4720-8d21-88b7be29bd20")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IMimeLixonentQueryCOM
    {
        /// <summary>
        /// The returned native BSTR is converted to a managed string and the marshaler releases the
        /// native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        /// <summary>
        /// Without MarshalAs the enum crosses as its underlying integer type, so that type must
        /// match the width the native side returns.
        /// </summary>
        ReferenceManager.mimeLixonentType GetComponentType([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransform GetTransform([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetChildReferences([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM assembly);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCOM GetParentReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCOM GetParameterReference([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component, [MarshalAs(UnmanagedType.BStr), In] string paramName);
        
        /// <summary>
        /// Takes a uint id where GetParameterReference takes a BSTR name; the id is passed by value
        /// as a 32-bit unsigned integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCOM GetParameterReferenceById([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component, [In] uint paramId);
        
        [return: MarshalAs(UnmanagedType.I4)]
        eEntityState GetComponentState([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetAttributes([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        /// <summary>
        /// attributeType has no MarshalAs and is passed by value as its enum's underlying integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetAttributesByType([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component, [In] ePMAttributeType attributeType);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetParameters([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetPlanes([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM component);
    }

}
