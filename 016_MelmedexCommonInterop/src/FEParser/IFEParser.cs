/*
 * Declares the dual COM interface that a parser implements. It reports whether it can handle a
 * file path, creates a command repository, and parses a byte buffer into a repository using the
 * given settings.
 */
namespace Melmedex.Common.Interop.FEParser
{
    using Melmedex.Common.Interop.FECommandsModel;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("aa5dbe30-1658-450d-bfc0-cdd77846f031")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEParser
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        void Parse([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pStream, [In] ulong length, [In, MarshalAs(UnmanagedType.Interface)] ICommandRepository piCommandRepo, [In, MarshalAs(UnmanagedType.Interface)] IFEParserSettings piParserSettings);
        /// <summary>
        /// DispIds 100, 101 (0x65) and 102 (0x66) must match _NASTRANParserClass, which implements
        /// this interface with the same numbers.
        /// </summary>
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICommandRepository CreateCommandRepository();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        bool CanParseFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}
