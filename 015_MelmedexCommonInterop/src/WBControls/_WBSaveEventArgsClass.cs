/*
 * Wraps a native save-event-arguments object as a COM-imported class whose extern members have no
 * managed body and are forwarded by interop. Storage is write-only and takes any object marshalled
 * as IUnknown. CreateAnsMultiplatformStream sends a name to the native side and returns the
 * created object as an IDispatch wrapper.
 */
namespace Melmedex.Common.Interop.WBControls;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Sonarqube", "S101: Rename this class to match the pascal case naming rule.", Justification = "Needed for interoperability.")]
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("fe0c90db-9fba-4849-8ab6-5d22a6985196")]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
public class _WBSaveEventArgsClass : IWBSaveEventArgs {
    [System.Runtime.InteropServices.DispId(1)]
    public virtual extern object Storage {
        // With no getter, a value given to Storage cannot be read back through this class.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    public virtual extern object CreateAnsMultiplatformStream([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);
}
