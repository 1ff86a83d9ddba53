/*
 * Declares three dual COM interfaces through which managed code reaches an unmanaged message
 * store: a database holding message objects, the message object itself, and a filter that Query
 * uses to select messages. No logic lives here. Each member is bound to a fixed DispId and,
 * because the interfaces are ComImport, to a vtable slot given by its declaration order. Messages
 * enter the database through AddMessage, QuietAdd or AddResumedMessage. CreateMessage hands a new
 * message back through a ref parameter. Query and GetMessage return bare IDispatch objects that
 * the caller must cast. Strings cross as BSTRs, and each Guid must match the registered interface.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Dual binding lets callers use either vtable slots or late binding by the DispIds below.
    /// Adding, removing or reordering members shifts the slots and breaks early-bound calls, so new
    /// members belong at the end.
    /// </summary>
    [ComImport, Guid("16B86F0F-5985-491D-88D4-F5947F8B3F3A"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMessageDatabase
    {
        [DispId(10)]
        int NumMessages { get; }

        [DispId(11)]
        void AddMessage([MarshalAs(UnmanagedType.Interface), In] IDSMessage msgObj);

        /// <summary>
        /// The result is marshaled as IDispatch and typed object, so callers cast it or bind late.
        /// A cast to an interface the object does not implement throws InvalidCastException.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Query([MarshalAs(UnmanagedType.Interface), In] IDSMessageFilter selObj);

        /// <summary>
        /// Like Query, this returns an untyped IDispatch object rather than an IDSMessage, unlike
        /// Clone on IDSMessage.
        /// </summary>
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetMessage([In] int iMsg);

        [DispId(15)]
        void Clear();

        [DispId(0x10)]
        void RemoveMessage([In] int lRemMsg);

        [DispId(0x11)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteToXML();

        [DispId(0x12)]
        void ReadFromXML([In, MarshalAs(UnmanagedType.BStr)] string bsXMLMessageDatabase);

        [DispId(0x13)]
        void AddResumedMessage([MarshalAs(UnmanagedType.Interface), In] IDSMessage msgObj);

        [DispId(20)]
        void fireEvent([In] int dispid);

        [DispId(0x15)]
        void ClearOnResume();

        [DispId(0x16)]
        void AddMessageString([In, MarshalAs(UnmanagedType.BStr)] string bstrMessage);

        [DispId(0x17)]
        void PrepareForRedraw();

        /// <summary>
        /// Declared as a pair with FinishedQuietAdd. Nothing in this declaration enforces calling
        /// it afterwards, so any required order lives in the unmanaged implementation.
        /// </summary>
        [DispId(0x18)]
        void QuietAdd([MarshalAs(UnmanagedType.Interface), In] IDSMessage msgObj);

        [DispId(0x19)]
        void FinishedQuietAdd();

        /// <summary>
        /// Both delegate properties are get-only and come back as interface pointers of a type
        /// declared in the AnsCoreObjects namespace.
        /// </summary>
        [DispId(0x1a)]
        IAnsDelegate OnAddMessageToDatabase { [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x1b)]
        IAnsDelegate OnRedrawNeeded { [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The ref parameter is marshaled in both directions. The caller passes a variable, which
        /// may hold null, and reads the new message from that same variable after the call.
        /// </summary>
        [DispId(0x1c)]
        void CreateMessage([MarshalAs(UnmanagedType.Interface)] ref IDSMessage ppNewMessage);

        [DispId(0x1d)]
        void QuietRemoveMessage([In] int lRemMsg);

        /// <summary>
        /// InternalCall with MethodCodeType.Runtime marks the body as supplied by the runtime's COM
        /// call stub. It changes neither the DispId nor the vtable slot, and C# callers invoke
        /// these members like any other.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveLicenseMessageForTime();

        [DispId(0x1f)]
        void RemoveMessageByString([In, MarshalAs(UnmanagedType.BStr)] string bsMessage);

        [DispId(0x20)]
        void RemoveMessageOfGivenId([In] uint id);

        [DispId(0x21)]
        int HasMessage([In, MarshalAs(UnmanagedType.BStr)] string bsMessage);

        [DispId(0x22)]
        void RemoveAllMessagesByString([In, MarshalAs(UnmanagedType.BStr)] string bsMessage);

        [DispId(0x23)]
        int FindMatchingMessageObject([MarshalAs(UnmanagedType.Interface), In] IDSMessage msgObj);

        /// <summary>
        /// A C# bool on a COM interface marshals as VARIANT_BOOL by default, where true is -1 on
        /// the unmanaged side.
        /// </summary>
        [DispId(0x24)]
        bool LoadingDatabase { get; }

        [DispId(0x25)]
        void PauseMessageWindowRedraw();

        [DispId(0x26)]
        void ResumeMessageWindowRedraw();

        /// <summary>
        /// objectId is a signed int here, while RemoveMessageOfGivenId and the related-object ids
        /// on IDSMessage use uint. Passing those ids through needs an unchecked conversion once
        /// they exceed int.MaxValue.
        /// </summary>
        [DispId(0x27)]
        void RemoveObjectMessageByString([In] int objectId, [In, MarshalAs(UnmanagedType.BStr)] string bsMessage);

        [DispId(40)]
        int HasMessageOnObject([In] int objectId, [In, MarshalAs(UnmanagedType.BStr)] string bsMessage);

        [DispId(0x29)]
        void FinishedQuietRemoval();
    }

    /// <summary>
    /// C# cannot declare named indexed properties, so each indexed COM property appears as a
    /// get_/set_ method pair sharing one DispId. Late-bound callers still see a single property
    /// taking an index.
    /// </summary>
    [ComImport, Guid("BDDD8D41-B877-4F9D-82E4-254A2482081B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMessage
    {
        /// <summary>
        /// get_FormatEntry and set_FormatEntry together form the FormatEntry indexed property under
        /// DispId 10. They must keep that DispId and stay in getter-then-setter order to hold their
        /// vtable slots.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_FormatEntry([In] int iPos);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FormatEntry([In] int iPos, [In] int iNewVal);

        [DispId(11)]
        int FormatLength { get; [param: In] set; }

        [DispId(12)]
        int FormatType { get; [param: In] set; }

        [DispId(13)]
        int Source { get; [param: In] set; }

        [DispId(14)]
        string DisplayString { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(15)]
        bool ReadyToDisplay { get; [param: In] set; }

        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_StringEntry([In] int iPos);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_StringEntry([In] int iPos, [In, MarshalAs(UnmanagedType.BStr)] string NewBstr);

        [DispId(0x12)]
        int StringListLength { get; [param: In] set; }

        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_DoubleEntry([In] int iPos);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_DoubleEntry([In] int iPos, [In] double dNewVal);

        [DispId(20)]
        int DoubleLength { get; [param: In] set; }

        [DispId(0x15)]
        int PathId { get; [param: In] set; }

        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteToXML();

        /// <summary>
        /// Unlike WriteToXML, reading takes a version number alongside the XML text, and the caller
        /// must supply one.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReadFromXML([In, MarshalAs(UnmanagedType.BStr)] string bsXMLMessage, [In] int iVersion);

        [DispId(0x18)]
        int SourceOperation { get; [param: In] set; }

        /// <summary>
        /// The timestamp is exposed both as a BSTR and, below, as separate read-only integer parts
        /// down to Milliseconds. None of them has a setter.
        /// </summary>
        [DispId(0x19)]
        string TimeStamp { [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x1a)]
        int Year { get; }

        [DispId(0x1b)]
        int Month { get; }

        [DispId(0x1c)]
        int Day { get; }

        [DispId(0x1d)]
        int Hour { get; }

        [DispId(30)]
        int Minute { get; }

        [DispId(0x1f)]
        int Second { get; }

        [DispId(0x20)]
        int Milliseconds { get; }

        [DispId(0x21)]
        string DisplayPath { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x22)]
        bool HasDisplayPath { get; }

        /// <summary>
        /// Ids go in as a part and topo pair through one call but come back through separate
        /// getters keyed by a signed int index. The values themselves are uint.
        /// </summary>
        [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTopoId([In] uint iPart, [In] uint iTopo);
        [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetTopoId([In] int iIndex);
        [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetPartId([In] int iIndex);
        [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int NumTopoId();
        /// <summary>
        /// Clone returns a typed IDSMessage interface pointer, so unlike the database's Query and
        /// GetMessage no cast is needed.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSMessage Clone();

        [DispId(40)]
        string DisplayStringCode { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x29)]
        string TimeStampEN_US { [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Related object ids follow the same add, get-by-index and count pattern as the topo ids,
        /// with uint values and int indexes.
        /// </summary>
        [DispId(0x2a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddRelatedObjId([In] uint iVal);
        [DispId(0x2b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint GetRelatedObjId([In] int iIndex);
        [DispId(0x2c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int NumRelatedObjId();

        [DispId(0x2d)]
        bool ShouldSaveInDatabase { get; [param: In] set; }
    }

    /// <summary>
    /// This is the object passed to IDSMessageDatabase.Query. Its bool flags sit beside the
    /// matching value properties, Source and FormatType.
    /// </summary>
    [ComImport, Guid("2A4ADBD0-292C-45b2-91F4-455DE2BDCE27"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSMessageFilter
    {
        [DispId(10)]
        bool FilterSource { get; [param: In] set; }

        [DispId(11)]
        bool FilterFormatType { get; [param: In] set; }

        /// <summary>
        /// FilterFormatEntry uses DispId 12 while the FormatEntry values it flags use 15. Both
        /// pairs take the same int index.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_FilterFormatEntry([In] int iPos);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FilterFormatEntry([In] int iPos, [In] bool bNewVal);

        [DispId(13)]
        int Source { get; [param: In] set; }

        [DispId(14)]
        int FormatType { get; [param: In] set; }

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_FormatEntry([In] int iPos);
        /// <summary>
        /// The setter's parameter is named bNewVal but carries an int value, not a bool.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FormatEntry([In] int iPos, [In] int bNewVal);

        /// <summary>
        /// FormatFilteringEnabled and FormatLength are read-only here, whereas IDSMessage's
        /// FormatLength also has a setter.
        /// </summary>
        [DispId(0x10)]
        bool FormatFilteringEnabled { get; }

        [DispId(0x11)]
        int FormatLength { get; }

        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_FilterDoubleEntry([In] int iPos);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FilterDoubleEntry([In] int iPos, [In] bool bNewVal);

        /// <summary>
        /// The filter's DoubleEntry pair shares DispId 0x13 with IDSMessage's DoubleEntry, but the
        /// two interfaces have separate Guids and dispatch tables.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        double get_DoubleEntry([In] int iPos);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_DoubleEntry([In] int iPos, [In] double dNewVal);

        [DispId(20)]
        bool DoubleFilteringEnabled { get; }

        /// <summary>
        /// DoubleLength is read-only on the filter, unlike the settable DoubleLength on IDSMessage.
        /// </summary>
        [DispId(0x15)]
        int DoubleLength { get; }
    }
}
