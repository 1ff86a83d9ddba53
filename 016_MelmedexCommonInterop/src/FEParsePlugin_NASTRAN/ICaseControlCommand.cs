/*
 * Declares a dual COM interface through which managed code reads a command's name, index and text.
 * Each getter is an extern stub that the runtime forwards to the underlying COM object, and each
 * string arrives as a BSTR converted to a .NET string.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using Melmedex.Common.Interop.FECommandsModel;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("dda68229-99e2-4146-bd64-9e0740feb8c8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICaseControlCommand : ICommand
    {
        /// <summary>
        /// The order of declaration fixes the vtable slot each member calls, so reordering or
        /// inserting members would invoke the wrong native method. Late-bound callers use DispIds
        /// 100, 101 (0x65) and 1.
        /// </summary>
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x65)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] get; }
        [DispId(1)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
