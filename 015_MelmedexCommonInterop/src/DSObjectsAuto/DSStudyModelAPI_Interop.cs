/*
 * Declares managed views of three COM interfaces so that .NET code can call into native objects.
 * The first is a helper holding an index-addressed list of transforms, the second is a chart
 * object with axis, label, tag and child-object members, and the third is a collection that
 * supports foreach. No member has a managed body; each call goes to the COM object the interface
 * was cast from. Strings cross as BSTRs, loosely typed values as VARIANTs and child objects as
 * IDispatch pointers, and a failing HRESULT reaches the caller as an exception rather than a
 * return code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// Casting a COM object to this interface queries it for the interface ID in the Guid
    /// attribute, and the cast fails with InvalidCastException if the object lacks that interface.
    /// The declaration order of the members below fixes their vtable slots, so members must not be
    /// reordered, inserted or removed unless the native definition changes the same way.
    /// </summary>
    [ComImport, Guid("4008EDFB-1416-459E-B9BB-4A87FB66F7AB"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSCSysTransformsHelper
    {
        /// <summary>
        /// Count is a uint, like every index parameter below, so callers working with int loop
        /// counters must cast. The native object decides which index range it accepts.
        /// </summary>
        uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime tells the runtime to supply the body, so this
        /// member and every other one in the file forward to the native object instead of running
        /// managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        eAnsTransformType get_TransformType([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        eAnsCSysData get_TransformAxis([In] uint index);
        /// <summary>
        /// The value crosses as a VARIANT, so the managed type of the returned object depends on
        /// what the native side stores, and callers must check it before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_TransformValue([In] uint index);
        /// <summary>
        /// newVal is also marshaled as a VARIANT, so it must be of a type the interop layer can
        /// convert to one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TransformValue([In] uint index, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// The BSTR returned here is converted to a managed string by the marshaler, which also
        /// frees the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_TransformValueDisplayString([In] uint index);
        /// <summary>
        /// Within this interface, AddTransform takes only a type and an axis. A value can be given
        /// only afterwards, with set_TransformValue on the new entry's index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTransform([In] eAnsTransformType eType, [In] eAnsCSysData eAxis);
        /// <summary>
        /// RemoveTransform and the two Move methods take the same uint index as the getters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTransform([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveTransformUp([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveTransformDown([In] uint index);
        /// <summary>
        /// TransformedOriginDisplayString is read-only and is returned as a BSTR.
        /// </summary>
        string TransformedOriginDisplayString { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }

    /// <summary>
    /// Many members here carry explicit DispIds, so late-bound callers reach them by those fixed
    /// dispatch ids as well as through the vtable.
    /// </summary>
    [ComImport, Guid("D1166BF5-345F-4B5B-B4C5-715241BC8B5B"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSChartAuto
    {
        /// <summary>
        /// Both accessors share DispId 1, which is how a dispatch property get and put pair is
        /// matched. The same pattern holds for every read-write property below.
        /// </summary>
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(2)]
        int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(3)]
        int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object, so they must be
        /// cast to a known interface or used late-bound.
        /// </summary>
        [DispId(4)]
        object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(5)]
        object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Scope is both returned and assigned as an IDispatch pointer, so the value passed to the
        /// setter must be a COM-visible object.
        /// </summary>
        [DispId(10)]
        object Scope { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(11)]
        uint IndependentAxisKey { [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// C# has no parameterized properties except indexers, so the FilterForId property, which
        /// takes an int id, appears as a get_ and set_ method pair sharing DispId 12.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_FilterForId([In] int lDSId);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_FilterForId([In] int lDSId, [In] uint lFilter);
        [DispId(13)]
        string XAxisLabel { [return: MarshalAs(UnmanagedType.BStr)] [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(14)]
        string YAxisLabel { [return: MarshalAs(UnmanagedType.BStr)] [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(15)]
        eChartReportType ReportContent { [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x10)]
        string ReportCaption { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// For COM interface members, bool is marshaled as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_CanAddId([In] int lDSId);
        /// <summary>
        /// get_Label, get_LegendPrefix and get_NumComponentsForId take a uint id, while
        /// get_FilterForId and get_CanAddId take an int, so callers holding one kind must cast to
        /// the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Label([In] uint lDSID, [In] uint lComponent);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_LegendPrefix([In] uint lDSId, [In] uint lComponent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_NumComponentsForId([In] uint lDSId);
        object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Unlike the object-typed IDispatch properties, IdListForChart returns the typed
        /// IAnsUINTColl interface and can be used without a cast.
        /// </summary>
        IAnsUINTColl IdListForChart { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsInput([In] uint ulId);
        int IndependentAxisId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        int IndependentAxisComponent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// AddComment, AddFigure and AddImage each return an IDispatch object typed as object, so
        /// the caller must cast the result or use it late-bound.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object AddComment();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object AddFigure();
        /// <summary>
        /// The id and component come back together through the two out parameters.
        /// SetIndependentAxisData takes the same pair, also as ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetIndependentAxisData(out int plId, out int plComponent);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetIndependentAxisData([In] int lId, [In] int lComponent);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object AddImage();
        /// <summary>
        /// From here on, the hexadecimal DispIds continue the numbering after ReportCaption's 0x10,
        /// which is 16.
        /// </summary>
        [DispId(0x11)]
        bool Suppressed { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// State is read-only; only a get accessor is declared.
        /// </summary>
        [DispId(7)]
        eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        bool ValidInfo { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x12)]
        eChartModalType ChartModalType { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x13)]
        DSChartScale Scale { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// DispId 20 is written in decimal but equals 0x14, which places PlotStyle between Scale at
        /// 0x13 and Gridlines at 0x15.
        /// </summary>
        [DispId(20)]
        DSChartPlotStyle PlotStyle { [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(20), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        [DispId(0x15)]
        DSChartGridlines Gridlines { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In] [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// get_Tag and set_Tag form an indexed property under DispId 10006 that is addressed by
        /// uint position. AddTag, RemoveTag and get_IsTagInUse instead work by string value, and
        /// TagCount gives the number of positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Tag([In] uint index);
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(10003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);
        [DispId(10004), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
        [DispId(10005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x16)]
        object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// GetPropertyGroupId takes a uint dispatch id, while DispId attributes here are ints, so
        /// callers passing one of those ids must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        kPropGrpId_Chart GetPropertyGroupId([In] uint propDispId);
    }

    /// <summary>
    /// Deriving from IEnumerable lets foreach run directly on a reference of this interface type.
    /// </summary>
    [ComImport, Guid("C3442989-8A23-4013-A41C-8217E80AA8E5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSCollectionAuto : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count is an int here, unlike the uint Count of the transforms helper, and matches the
        /// int index of the indexer below.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DispId 0 marks the default member, so late-bound callers can index the collection
        /// without naming the member. Elements come back as VARIANTs typed as object.
        /// </summary>
        [DispId(0)]
        object this[int index] { [return: MarshalAs(UnmanagedType.Struct)] [DispId(0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// DispId -4 is the COM id reserved for the enumerator member. The custom marshaler turns
        /// the native IEnumVARIANT into a managed IEnumerator and is loaded from the
        /// CustomMarshalers assembly named in MarshalType. The new modifier hides
        /// IEnumerable.GetEnumerator so that calls through this interface reach the native
        /// enumerator.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
