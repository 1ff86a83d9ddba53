/*
 * Declares managed views of COM dual interfaces for attach event data, attach parameters,
 * attributes and their selection sets, so managed code can call the unmanaged objects through
 * runtime callable wrappers. An attribute hands out its selection sets through an
 * IAnsAttribSelSetColl, whose indexer and enumerator return the items as VARIANT-marshalled
 * objects. No member has a managed body, so every call crosses into the COM object. Because each
 * interface is ComImport and dual, early-bound calls use member declaration order as the vtable
 * layout while late-bound callers use the DispIds, so both must stay in step with the unmanaged
 * type library.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.agmTypes;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface ID the COM object accepts in QueryInterface, or casting a
    /// wrapper to this interface throws InvalidCastException.
    /// </summary>
    [Guid("c248978d-73a9-4221-9fa3-5ebdbd3bf5e4"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAttachEventArgs
    {
        [DispId(1)]
        int Val { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("3de3d5e9-36d0-4a9d-a486-ced75c0fa95e"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAttachParam
    {
        /// <summary>
        /// Strings cross as BSTRs both ways; the setter's In marshalling copies the managed string
        /// into a BSTR for the call only.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        double Value { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Crosses as a raw IDispatch pointer rather than a VARIANT, so only COM objects exposing
        /// IDispatch fit here, not numbers or strings.
        /// </summary>
        [DispId(3)]
        object PmParam { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(4)]
        int Checked { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(5)]
        int Duplicate { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Getter only, so the value comes from the COM object and cannot be assigned from managed
        /// code.
        /// </summary>
        [DispId(6)]
        int ValidName { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("b2060f03-4bc6-4a0e-8220-2df0bb5c9c47"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAttribSelSet
    {
        [DispId(1)]
        int NumGeometry { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The typed value properties take DispIds 10 through 17; the hex 0x10 and 0x11 are 16 and
        /// 17, continuing the decimal 15 before them.
        /// </summary>
        [DispId(10)]
        int AttributeType { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(11)]
        string AttributeText { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(12)]
        int AttributeBOOL { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        int AttributeInteger { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(14)]
        double AttributeDouble { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(15)]
        double AttributeVectorX { [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x10)]
        double AttributeVectorY { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x11)]
        double AttributeVectorZ { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// Unsigned, so values above int.MaxValue arrive intact and need care if narrowed to int.
        /// </summary>
        [DispId(20)]
        uint AttribSeqNum { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int getAttribIndex();
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        /// <summary>
        /// Passed by reference but marked In only, so the string is marshalled into the call and
        /// changes made by the callee are not copied back.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
    }

    [Guid("d0403fbe-4b34-4d63-97de-03286e362840"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAttribSelSetColl : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM; the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach works, and new hides the inherited IEnumerable
        /// member so the COM-specific marshalling applies.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 marks the default member, so late-bound callers can index the collection
        /// directly; UnmanagedType.Struct on an object return means the element arrives as a
        /// VARIANT and must be cast by the caller.
        /// </summary>
        [DispId(0)]
        object this[[In] uint Index] {
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Count and the indexer both use uint, so loop counters compared against Count should be
        /// uint to avoid sign conversion.
        /// </summary>
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    [Guid("2699b514-382f-460c-8507-105d58972690"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsAttribute
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(2)]
        string AttribName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        string SourceName { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        int NumAttribSelSets { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Returned as an interface pointer, so the result can be used directly as the collection
        /// without a late-bound cast.
        /// </summary>
        [DispId(7)]
        IAnsAttribSelSetColl AttributeSelSets { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x1a)]
        ansFeatureState State { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x1b)]
        int NumChildren { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// These DispIds run from 0x6b to 0x77, that is 107 to 119; the decimal 110 on isDeleteable
        /// is the same as 0x6e and keeps the sequence unbroken.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        int ModelState();
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        int isDeleteable();
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressible();
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        int getChange();
        [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);
        [DispId(0x73), MethodImpl(MethodImplOptions.InternalCall)]
        int IsActive();
        [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
        int isEditable();
        [DispId(0x75), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x76), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x77), MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        /// <summary>
        /// DispIds skip 0x78, 0x7a and 0x7b here; the gaps do not affect early-bound calls, whose
        /// vtable slots follow declaration order, so inserting or reordering members would shift
        /// every later slot.
        /// </summary>
        [DispId(0x79), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object ImportParent();
        /// <summary>
        /// Takes a signed index while NumChildren gives the count, so valid arguments are read
        /// against that property.
        /// </summary>
        [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
        /// <summary>
        /// Item identifiers are unsigned, like the selection-set indexer, whereas Child uses a
        /// signed index.
        /// </summary>
        [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
        void SetCurrentObject([In] uint itemId);
        [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelections([In] uint itemId);
        [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
        void AddNewAttrSelSet();
        [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAttrSelSet([In] uint itemId);
    }
}
