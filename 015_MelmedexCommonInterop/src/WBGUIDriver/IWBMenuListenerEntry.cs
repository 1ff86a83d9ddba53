/*
 * Declares a dual COM interface with one read-write XPath string, marshaled as a BSTR both ways.
 * IWBMenuListenerExternal receives objects of this type as the argument to both of its predicate
 * calls.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("b85cacdc-d0a3-4749-85ec-ca70c855a183")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBMenuListenerEntry
    {
        
        [DispId(1)]
        string XPath
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
