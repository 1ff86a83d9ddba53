/*
 * Exposes a line of options as a count plus an indexed getter that returns INastranOption
 * pointers. It is the middle level between IOptionsControlCommand.GetOptionLine and each option's
 * name and value.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("43a1212b-2954-49e0-a739-2a05d64d1a27")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INastranOptionLine
    {
        [DispId(1)]
        int OptionCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INastranOption GetOption([In] int index);
    }
}
