/*
 * Declares a creatable COM class for a command repository. Constructing it with new asks COM to
 * create the object registered under the class GUID, and every member is an extern stub forwarded
 * through ICommandRepository. Commands are read by name into an ICommandColl or by position as an
 * ICommand, and command names are listed per FECommandsType. Serialize and Deserialize exchange
 * the contents as a byte stream with a length and a version number.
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
    [Guid("943a17cd-cb40-4f4d-b5a7-e65a9f2b9865")]
    public class _NASTRANCommandsRepositoryClass : ICommandRepository
    {
        /// <summary>
        /// Serialize hands back a raw unmanaged pointer rather than a managed array, so the
        /// marshaler neither copies nor frees it. The caller reads pLength bytes from ppStream
        /// itself, for example with Marshal.Copy. Marshal.Copy takes an int count, so the caller
        /// must first check that the ulong length fits in an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern void Serialize(out IntPtr ppStream, out ulong pLength, out int pVersion);
        /// <summary>
        /// SizeParamIndex=1 ties the array to the length parameter. The callee relies on length to
        /// know how many bytes to read, so length must not exceed pStream.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void Deserialize([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex=1)] byte[] pStream, [In] ulong length, [In] int version);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void FreeMemory([In] IntPtr pMemory);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommandColl GetCommandsByName([In, MarshalAs(UnmanagedType.BStr)] string name);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommand GetCommandByIndex([In] int index);
        /// <summary>
        /// Counts and names are kept per FECommandsType, so GetCommandName must be called with the
        /// same type value whose count bounds the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern int GetCommandNamesCount([In] FECommandsType eCommandsType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandName([In] FECommandsType eCommandsType, [In] int index);
        [DispId(9)]
        public virtual extern string Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern int GetCommandsCount();
    }
}
