/*
 * Declares a dual COM interface of two bool-returning calls, each given an IWBMenuListenerEntry
 * pointer. A managed class implementing it can be registered through
 * IWBMenuListener.AddListenerExternal, and each bool result crosses as a VARIANT_BOOL.
 */
namespace Melmedex.Common.Interop.WBGUIDriver
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [Guid("d9cd1f02-e740-4c4a-8c50-11e304aa5a6d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IWBMenuListenerExternal
    {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool visibilityPredicate([In()] [MarshalAs(UnmanagedType.Interface)] IWBMenuListenerEntry pEntry);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool hasVisibilityPredicate([In()] [MarshalAs(UnmanagedType.Interface)] IWBMenuListenerEntry pEntry);
    }
}
