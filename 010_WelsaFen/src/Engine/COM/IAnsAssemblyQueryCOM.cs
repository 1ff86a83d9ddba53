/*
 * Declares a COM interface for querying an assembly. Each method takes the assembly as an
 * IMelvirenModelerReferenceCOM and returns something about it: an attribute found by type and
 * name, its 64-bit id, or its child references as a collection. The reference argument alone
 * selects what is queried.
 */
#pragma warning disable 1591

namespace WelsaFen.Engine.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6f5c6da0-3edf-416a-94c6-6c0fb99262d9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsAssemblyQueryCOM {
        
        /// <summary>
        /// The name crosses as a BSTR built from the managed string and freed after the call. The
        /// returned attribute is itself a reference of the type that IAnsAttributeQueryCOM's
        /// methods accept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM GetAttributeByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM assembly, 
                    [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSPartMgrTypes.ePMAttributeType attributeType, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// A failing HRESULT raises an exception instead of returning 0, because the managed return
        /// value maps to the native method's retval out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ulong GetAssemblyId([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM assembly);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetChildReferences([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM assembly);
    }
}
#pragma warning restore 1591
