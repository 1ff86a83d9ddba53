/*
 * Declares an IUnknown-based COM interface with a single read-write Name string, marshaled as a
 * BSTR in both directions. With no IDispatch path the DispId 1 attribute is not used for calls, so
 * the only contract is the vtable slot order, getter then setter, under the interface ID given by
 * the Guid.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("61e29f49-38f1-450b-804b-a76da12170f5")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSECADSelectionChangedArgs {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
