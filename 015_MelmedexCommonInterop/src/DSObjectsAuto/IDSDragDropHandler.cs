/*
 * Declares a dual COM interface with a single Connect method that passes an object to the COM
 * object as an IDispatch pointer; the method has no managed body, so the runtime forwards the call
 * under the interface ID given by the Guid.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a8caa47b-132f-4a41-8bd4-8656de260d74")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSDragDropHandler {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDispatch);
    }
}
