/*
 * Declares the creatable COM parser class. Using new creates the registered COM object, and its
 * extern members forward through IFEParser with the same DispIds. A caller can check a path with
 * CanParseFile, obtain a repository from CreateCommandRepository, and pass the bytes, a repository
 * and an IFEParserSettings to Parse. Parse returns nothing, so its results reach the caller only
 * through the objects passed in.
 */
namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    using Melmedex.Common.Interop.FECommandsModel;
    using Melmedex.Common.Interop.FEParser;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("40c97d3a-db9b-40ef-b8c0-a2c5439c229b")]
    public class _NASTRANParserClass : IFEParser
    {
        /// <summary>
        /// The parser reads length bytes from pStream, so length must not exceed the array's
        /// length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)]
        public virtual extern void Parse([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pStream, [In] ulong length, [In, MarshalAs(UnmanagedType.Interface)] ICommandRepository piCommandRepo, [In, MarshalAs(UnmanagedType.Interface)] IFEParserSettings piParserSettings);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommandRepository CreateCommandRepository();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)]
        public virtual extern bool CanParseFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}
