/*
 * Declares a COM enumerator over variant values for managed callers, with the runtime forwarding
 * each call to the native object. Callers fetch batches with Next, move past items with Skip,
 * restart with Reset and obtain another enumerator of the same type with Clone.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// The interface is based only on IUnknown, so calls bind by vtable slot in declaration order
    /// rather than by DispId, and members must not be reordered or inserted.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8dd84f99-e19a-4454-ae4f-99a12706b436")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSEnumVariants {
        
        /// <summary>
        /// pdVals is marshaled as a VARIANT, and pcFetched gives the count actually fetched, which
        /// may fall short of the ulNum requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void Next([global::System.Runtime.InteropServices.InAttribute()] uint ulNum, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] out object pdVals, out uint pcFetched);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void Skip([global::System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void Reset();
        
        /// <summary>
        /// The result is marshaled as an interface pointer and typed as this same interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        void Clone([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSEnumVariants ppEnumVnts);
    }
}
