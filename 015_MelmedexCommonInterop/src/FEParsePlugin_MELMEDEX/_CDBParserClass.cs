/*
 * Binds a creatable COM parser class that implements IFEParser. CanParseFile checks a file path,
 * and CreateCommandRepository supplies a repository object. Parse reads a byte buffer, using the
 * given settings, into a repository passed in by the caller. Every call is forwarded to the COM
 * object created when the class is constructed.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Diagnostics;
    using global::System.Diagnostics.Contracts;
    using global::System.Runtime;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Melmedex.Common.Interop;
    using global::Melmedex.Common.Interop.FECommandsModel;
    using global::Melmedex.Common.Interop.FEParser;

    [ComImport]
    [Guid("f1d1e1ef-5492-4ec6-ad5b-62c0ba405995")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _CDBParserClass : IFEParser
    {
        /// <summary>
        /// The buffer is marshalled as a native array whose size is given by the length argument
        /// (SizeParamIndex = 1), so pass the array's full length.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Parse([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream, [In] ulong length, [In, MarshalAs(UnmanagedType.Interface)] ICommandRepository piCommandRepo, [In, MarshalAs(UnmanagedType.Interface)] IFEParserSettings piParserSettings);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommandRepository CreateCommandRepository();
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanParseFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}
