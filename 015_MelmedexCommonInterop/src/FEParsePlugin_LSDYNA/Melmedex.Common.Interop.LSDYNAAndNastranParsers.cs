/*
 * Declares managed bindings for COM parser, repository, command and collection types; no member
 * has a managed body. Every call marked InternalCall with MethodCodeType.Runtime is routed by the
 * runtime to the registered native object, and the DispId and MarshalAs attributes fix how each
 * argument crosses that boundary. A parser class takes raw bytes, a caller-supplied repository and
 * a settings object in Parse and writes into the repository, while the controller works from file
 * names and returns a repository. Collections expose Count, a default indexer and a COM enumerator
 * that foreach can use.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// ComImport with this Guid makes `new` activate the registered native class, and
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members through ILSDYNAFieldValueMapCOM.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("ca61fe22-2af8-4058-873d-4d071847793c")]
    public class _AnsLSDYNAFieldValueMapClass : ILSDYNAFieldValueMapCOM
    {
        /// <summary>
        /// The key crosses as a BSTR, and the result is an iterator interface of the same type that
        /// Begin and End return.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILSDYNAFieldValueMapItrCOM Find([In][MarshalAs(UnmanagedType.BStr)] string key);

        /// <summary>
        /// Getter-only property: each read is a call into the COM object, not a cached field.
        /// </summary>
        [DispId(2)]
        public virtual extern ILSDYNAFieldValueMapItrCOM Begin
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(3)]
        public virtual extern ILSDYNAFieldValueMapItrCOM End
        {
            // Interface marshaling wraps the native interface pointer in a runtime-callable
            // wrapper typed as ILSDYNAFieldValueMapItrCOM.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Implements ICommandRepository with DispIds 1 to 10, the same ids used by the NASTRAN
    /// repository class, so code written against the interface can use either.
    /// </summary>
    [ComImport]
    [Guid("bd540630-de44-449e-a24f-a6fa7fcf7d82")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _LSDYNACommandRepositoryClass : Melmedex.Common.Interop.FECommandsModel.ICommandRepository
    {
        /// <summary>
        /// The serialized data comes back as an unmanaged pointer and a byte count, not a managed
        /// array. pLength is a ulong, while Marshal.Copy takes an int count, so a length above
        /// 2147483647 cannot be copied in one call, and an unchecked cast would wrap to a negative
        /// number.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Serialize(out IntPtr ppStream, out ulong pLength);
        /// <summary>
        /// SizeParamIndex = 1 makes the length argument the element count of pStream, so keep them
        /// equal: for example, a 512-byte buffer goes with length 512.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Deserialize(
            [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream,
            [In] ulong length);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FreeMemory([In] IntPtr pMemory);
        /// <summary>
        /// The result is a collection interface, so one name can yield several commands, unlike
        /// GetCommandByIndex, which yields one.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandColl GetCommandsByName(
            [In][MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// index is a signed int, the same type GetCommandsCount returns, so a loop from 0 to that
        /// count needs no conversion.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommand GetCommandByIndex([In] int index);
        /// <summary>
        /// GetCommandNamesCount and GetCommandName both take an FECommandsType, so names are listed
        /// per command type: get the count for a type, then pass that same type with each index to
        /// GetCommandName.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetCommandNamesCount(
            [In] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandName(
            [In] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType,
            [In] int index);
        /// <summary>
        /// Read-only BSTR property; its getter carries the DispId separately, as every accessor
        /// here does.
        /// </summary>
        [DispId(9)]
        public virtual extern string Format
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Counts commands, whereas GetCommandNamesCount counts names for one command type.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetCommandsCount();
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// InterfaceIsDual allows calls through the vtable or late-bound through IDispatch. For a
    /// ComImport interface, declaration order sets the vtable slots, so do not reorder or insert
    /// members.
    /// </summary>
    [ComImport]
    [Guid("72c50f03-234b-4dce-8d8b-ffabb4f709e7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILSDYNAKeywordDataLine : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is a signed int but the indexer takes a uint, so convert each loop variable: for i
        /// from 0 to Count - 1, pass (uint)i.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// DispId 0 marks the default member, which the C# indexer maps to; each element comes back
        /// as a BSTR string.
        /// </summary>
        [DispId(0)]
        string this[[In] uint index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the native
        /// enumerator in an IEnumerator, and `new` hides IEnumerable.GetEnumerator, so foreach on
        /// this interface type calls this member.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Same shape as ILSDYNAKeywordDataLine, one level up: the indexer yields a line interface
    /// instead of a string.
    /// </summary>
    [ComImport]
    [Guid("acd1a5ab-d9c9-4275-9688-ea58311e6dc9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILSDYNAKeywordDataLineColl : System.Collections.IEnumerable
    {
        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// The uint index against an int Count applies here too; each element is returned as a
        /// wrapper for ILSDYNAKeywordDataLine.
        /// </summary>
        [DispId(0)]
        ILSDYNAKeywordDataLine this[[In] uint index]
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IEnumerator.Current is typed object, so each item foreach produces is cast to the loop
        /// variable's type, such as ILSDYNAKeywordDataLine.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Explicit enumerator over data-line interfaces with Next, Skip, Reset and Clone.
    /// </summary>
    [ComImport]
    [Guid("aec1dbe7-cabd-4465-9e46-67b3acdb2ad9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ILSDYNAKeywordDataLineCollEnum
    {
        /// <summary>
        /// pVals is a single out interface and pcFetched is the count the call reports, so check
        /// pcFetched before using pVals.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Next(
            [In] uint index,
            [MarshalAs(UnmanagedType.Interface), Out] out ILSDYNAKeywordDataLine pVals,
            out uint pcFetched);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Skip([In] uint index);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Reset();
        /// <summary>
        /// Returns a second enumerator of the same interface through an out parameter.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface), Out] out ILSDYNAKeywordDataLineCollEnum ppEnumCommands);
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Matches ILSDYNAKeywordDataLineCollEnum member for member, except that Next yields a BSTR
    /// string instead of a line interface.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9a091156-3318-49af-9b20-336ffa1a484f")]
    public interface ILSDYNAKeywordDataLineEnum
    {
        /// <summary>
        /// As with the collection enumerator, test pcFetched before relying on the out string.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Next(
            [In] uint index,
            [MarshalAs(UnmanagedType.BStr), Out] out string pVals,
            out uint pcFetched);
        /// <summary>
        /// These members return void, so a failing HRESULT reaches managed code only as an
        /// exception thrown by the runtime wrapper.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Skip([In] uint index);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Reset();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Clone([MarshalAs(UnmanagedType.Interface), Out] out ILSDYNAKeywordDataLineEnum ppEnumCommands);
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_LSDYNA
{
    /// <summary>
    /// Parser coclass implementing IFEParser with DispIds 100 to 102; the NASTRAN parser class
    /// declares the same three members.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("f84c1edc-2272-4a3e-a96e-6278d7f26474")]
    public class _LSDYNAParserClass : Melmedex.Common.Interop.FEParser.IFEParser
    {
        /// <summary>
        /// Parse returns nothing: its output goes into piCommandRepo, supplied by the caller.
        /// pStream and length follow the same SizeParamIndex rule as Deserialize, and
        /// piParserSettings carries an IFEParserSettings, whose only member is FilePath.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Parse(
            [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream,
            [In] ulong length,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FEParser.IFEParserSettings piParserSettings);
        /// <summary>
        /// Returns a repository interface of the type that Parse expects as piCommandRepo.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();
        /// <summary>
        /// Works from a path rather than the byte stream Parse reads; under default COM marshaling,
        /// the bool result crosses as a VARIANT_BOOL.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool CanParseFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    /// <summary>
    /// Extends ICommand with Name at DispId 100, Index at 101 and Text at 1.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("dda68229-99e2-4146-bd64-9e0740feb8c8")]
    public interface ICaseControlCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [DispId(100)]
        string Name
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }
        /// <summary>
        /// Index is a uint, whereas GetCommandByIndex takes an int, so moving a value between them
        /// needs a cast, and anything above 2147483647 does not fit.
        /// </summary>
        [DispId(101)]
        uint Index
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get; }
        /// <summary>
        /// The attributes written on this line apply to the get accessor, not the property.
        /// </summary>
        [DispId(1)]
        string Text { [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        get; }
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    /// <summary>
    /// Shares Name at 100 and Index at 101 with ICaseControlCommand but exposes positional
    /// arguments instead of Text.
    /// </summary>
    [ComImport]
    [Guid("12a3def2-63ef-4b94-bcc5-f9de5d371b25")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INastranCommand : Melmedex.Common.Interop.FECommandsModel.ICommand
    {
        [DispId(100)]
        string Name
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get; }
        [DispId(101)]
        uint Index
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get; }
        /// <summary>
        /// Signed int, the same type GetArgument takes as its index.
        /// </summary>
        [DispId(1)]
        int ArgumentCount
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get; }
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the managed value's runtime
        /// type depends on what the native side stores; test it, for example with `is`, before
        /// casting.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetArgument([In] int index);
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    /// <summary>
    /// Same repository members and DispIds as the LSDYNA repository class, but under its own Guid,
    /// so `new` activates a different native class.
    /// </summary>
    [ComImport]
    [Guid("943a17cd-cb40-4f4d-b5a7-e65a9f2b9865")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _NASTRANCommandsRepositoryClass : Melmedex.Common.Interop.FECommandsModel.ICommandRepository
    {
        /// <summary>
        /// Same pointer-and-ulong-length handling as the LSDYNA Serialize.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Serialize(out IntPtr ppStream, out ulong pLength);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Deserialize(
            [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream,
            [In] ulong length);
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Clear();
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void FreeMemory([In] IntPtr pMemory);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandColl GetCommandsByName(
            [In][MarshalAs(UnmanagedType.BStr)] string name);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommand GetCommandByIndex([In] int index);
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetCommandNamesCount(
            [In] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType);
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCommandName(
            [In] Melmedex.Common.Interop.FECommandsModel.FECommandsType eCommandsType,
            [In] int index);
        [DispId(9)]
        public virtual extern string Format
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern int GetCommandsCount();
    }
}

namespace Melmedex.Common.Interop.FEParsePlugin_NASTRAN
{
    /// <summary>
    /// Parser coclass with the same three members and DispIds as the LSDYNA parser class, under its
    /// own Guid.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("40c97d3a-db9b-40ef-b8c0-a2c5439c229b")]
    public class _NASTRANParserClass : Melmedex.Common.Interop.FEParser.IFEParser
    {
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Parse(
            [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream,
            [In] ulong length,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FEParser.IFEParserSettings piParserSettings);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool CanParseFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}

namespace Melmedex.Common.Interop.FEParser
{
    /// <summary>
    /// Contract implemented by both parser classes; as a dual ComImport interface, its slot order
    /// follows declaration order.
    /// </summary>
    [ComImport]
    [Guid("aa5dbe30-1658-450d-bfc0-cdd77846f031")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEParser
    {
        /// <summary>
        /// The implementing classes restate DispIds 100 to 102, so a change here must be made there
        /// too.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Parse(
            [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] pStream,
            [In] ulong length,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FEParser.IFEParserSettings piParserSettings);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.FECommandsModel.ICommandRepository CreateCommandRepository();
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool CanParseFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
    }
}

namespace Melmedex.Common.Interop.FEParser
{
    /// <summary>
    /// Controller that works from file names instead of byte buffers.
    /// </summary>
    [ComImport]
    [Guid("e89a311e-9e51-4b23-8240-ab35a493d5e7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEParserController
    {
        /// <summary>
        /// Returns the repository rather than filling one passed in; bsFormat takes a string of the
        /// kind GetFileFormat returns.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.FECommandsModel.ICommandRepository Parse(
            [In][MarshalAs(UnmanagedType.BStr)] string bsFilename,
            [In][MarshalAs(UnmanagedType.BStr)] string bsFormat);
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileFormat([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
        /// <summary>
        /// The repository is an argument, so it can come from this Parse or from a parser's
        /// CreateCommandRepository.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveCommandsRepositoryToFile(
            [In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.FECommandsModel.ICommandRepository piCommandRepo,
            [In][MarshalAs(UnmanagedType.BStr)] string bsCommandRepoFilePath);
    }
}

namespace Melmedex.Common.Interop.FEParser
{
    /// <summary>
    /// Settings object passed as the last argument of IFEParser.Parse.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("d08070cf-30cf-4c62-8638-b5acdb9bd9a8")]
    public interface IFEParserSettings
    {
        /// <summary>
        /// Read-write property: both accessors share DispId 100, and IDispatch tells them apart by
        /// property-get versus property-put.
        /// </summary>
        [DispId(100)]
        string FilePath
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The param: targets are needed because a setter has no named parameter to annotate;
            // the value is marshaled in as a BSTR.
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
