/*
 * Binds a creatable COM class, identified by its Guid, that holds parsed commands behind
 * ICommandRepository. Constructing it with new makes the runtime create the COM object. Every
 * member is an extern virtual call forwarded to that object, and ClassInterfaceType.None means the
 * class exposes no class interface of its own. Commands are reached by name or by index, and
 * command names are listed per FECommandsType. The whole content can be saved with Serialize and
 * loaded again with Deserialize.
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

    [Guid("F7660570-7555-4FE1-B025-A5CD1AF71E64")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _CDBCommandsRepositoryClass : ICommandRepository
    {
        /// <summary>
        /// Serialize returns a raw pointer and a length instead of an array. The marshaller
        /// therefore neither copies nor frees the buffer, and that pointer type is what FreeMemory
        /// accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Serialize([Out] out IntPtr ppStream, [Out] out ulong pLength);
        /// <summary>
        /// SizeParamIndex = 1 ties the array to the length argument, so length should equal the
        /// number of bytes in pStream.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deserialize([In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream, [In] ulong length);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void FreeMemory([In] IntPtr pMemory);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommandColl GetCommandsByName([In, MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICommand GetCommandByIndex([In] int index);
        /// <summary>
        /// GetCommandNamesCount and GetCommandName work as a pair for the same FECommandsType. Take
        /// the index range for GetCommandName from the count.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCommandNamesCount([In] FECommandsType eCommandsType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandName([In] FECommandsType eCommandsType, [In] int index);
        [DispId(9)]
        public virtual extern string Format { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
[return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// This count sets the range of indices that GetCommandByIndex is meant to take.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetCommandsCount();
    }
}
