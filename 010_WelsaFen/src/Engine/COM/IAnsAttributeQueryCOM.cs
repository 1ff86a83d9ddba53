/*
 * Declares a COM interface that reads facts about one attribute, passed in each call as an
 * IMelvirenModelerReferenceCOM. It returns the attribute's name, value, ids, value and attribute
 * types, and the topology and component references it links to. GetTopologyReference and
 * GetComponentReference return the same reference type that these methods take. An attribute
 * reference can come from IAnsAssemblyQueryCOM.GetAttributeByName.
 */
#pragma warning disable 1591

namespace WelsaFen.Engine.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("b179fc40-71e5-4943-9211-2478125f4749")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsAttributeQueryCOM {
        
        /// <summary>
        /// The marshaler converts the returned BSTR to a managed string and frees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        /// <summary>
        /// UnmanagedType.Struct here means a VARIANT, converted to object according to its type
        /// tag: VT_R8 becomes double, VT_BSTR becomes string, and VT_EMPTY becomes null. Check the
        /// runtime type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        /// <summary>
        /// The topology id is 32-bit while GetAttributeId returns 64 bits, so storing both in one
        /// variable needs widening.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        uint GetTopoId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetTopologyReference([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ulong GetAttributeId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        /// <summary>
        /// Both enum getters marshal as a four-byte integer, so a returned number outside the
        /// managed enum's named members passes through without a conversion error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        Melmedex.Common.Interop.DSPartMgrTypes.eAttributeType GetAttributeValueType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        /// <summary>
        /// This getter returns the same enum type that GetAttributeByName takes as its
        /// attributeType argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType GetAttributeType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
        
        /// <summary>
        /// The result is returned as an interface pointer wrapped for managed use. The component
        /// reference has the same type as the attribute passed in.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetComponentReference([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM attribute);
    }
}
#pragma warning restore 1591
