/*
 * Declares a dual COM interface exposing one option as a name and a value, both returned as BSTR
 * strings. It has no base interface, so its vtable holds only the IDispatch slots followed by
 * these two getters.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("81ea21f0-9eea-4334-b905-0685aa8e366a")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INastranOption
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        string Value { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
