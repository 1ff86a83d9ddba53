/*
 * Declares a dual COM interface whose two methods take only object arguments marshalled as
 * IDispatch, two for Save and one for Resume. Nothing is type-checked at compile time, and the
 * member order must stay as declared for vtable callers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBExternalDataObjectItf
{
    [Guid("1EBDEE33-1322-4FAB-BDCE-4D5B3915B792")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBExternalDataObject
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Save([In][MarshalAs(UnmanagedType.IDispatch)] object pIXMLDomDoc, [In][MarshalAs(UnmanagedType.IDispatch)] object pIXMLDomNode);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Resume([In][MarshalAs(UnmanagedType.IDispatch)] object pIXMLDomNode);
    }
}
