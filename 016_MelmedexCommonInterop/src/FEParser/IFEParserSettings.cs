/*
 * Declares a dual COM interface holding one read-write file path, passed as a BSTR in both
 * directions. IFEParser.Parse takes an instance of it alongside the bytes to parse.
 */
namespace Melmedex.Common.Interop.FEParser
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [Guid("d08070cf-30cf-4c62-8638-b5acdb9bd9a8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEParserSettings
    {
        [DispId(100)]
        string FilePath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
