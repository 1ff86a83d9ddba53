/*
 * Wraps a creatable COM class whose only member is a read-write XPath string, marshaled as a BSTR
 * in both directions. `new` creates the COM object from the class GUID, and every access is
 * forwarded to it through IWBMenuListenerEntry.
 */
namespace Melmedex.Common.Interop.WBGUIDriver;

[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.Guid("2bb465c9-2670-4508-8f18-806e35be257b")]
[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
public class _WBMenuListenerEntryClass : IWBMenuListenerEntry
{
    /// <summary>
    /// Both accessors carry DispId 1, so a late-bound get and put reach the same member. A null
    /// string crosses as a null BSTR.
    /// </summary>
    [global::System.Runtime.InteropServices.DispId(1)]
    public extern virtual string XPath
    {
        [param: global::System.Runtime.InteropServices.In]
        [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        set;
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }
}
