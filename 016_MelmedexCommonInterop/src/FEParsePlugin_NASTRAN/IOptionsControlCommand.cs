/*
 * Extends the command shape of INastranCommand by a second collection of option lines. It reuses
 * the same name, index and argument members with the same DispIds 100, 101, 1 and 2. To reach a
 * single name and value pair, a caller walks OptionLineCount and GetOptionLine, then each line's
 * OptionCount and GetOption.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using Melmedex.Common.Interop.FECommandsModel;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("2585a76c-2217-42bf-be94-63443857c0f5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOptionsControlCommand : ICommand
    {
        [DispId(100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x65)]
        uint Index { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] get; }
        [DispId(1)]
        int ArgumentCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetArgument([In] int index);
        /// <summary>
        /// DispIds 3 and 4 follow the 1 and 2 used by the argument members, so late-bound callers
        /// reach option lines without clashing with arguments. As with arguments, the index range
        /// comes from the COM object.
        /// </summary>
        [DispId(3)]
        int OptionLineCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INastranOptionLine GetOptionLine([In] int index);
    }
}
