/*
 * Declares a dual COM interface with one method that passes a URL, marshaled as a BSTR, to the COM
 * object.
 */
namespace Melmedex.Common.Interop.WBControls;

using System;
using System.Runtime.InteropServices;

[ComImport]
[Guid("fdeeb107-3fa1-416f-aed5-bcc6988d4413")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBBrowserCtrl
{

    // Methods:
    [DispId(1)]
    void OpenBrowser([In, MarshalAs(UnmanagedType.BStr)] string bstrUrl);

}
