/*
 * Wraps a creatable COM class whose one method, OpenBrowser, takes a string marshaled as a BSTR;
 * the runtime forwards the call through IWBBrowserCtrl.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("ca70abca-e96a-4c7d-adfe-6f50d67b297e")]
    public class _WBBrowserCtrlClass : IWBBrowserCtrl
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void OpenBrowser([param: In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);
    }
}
