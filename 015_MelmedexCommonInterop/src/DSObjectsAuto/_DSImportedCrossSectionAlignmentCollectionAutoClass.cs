/*
 * Gives managed code a COM class, identified by its Guid, that implements three interfaces: a
 * worksheet of rows and columns, an external-model data collection, and a general object with a
 * name, tags and attachments. Every member is virtual extern with InternalCall, so no logic runs
 * in managed code. The runtime forwards each call to the COM object and marshals the arguments as
 * the MarshalAs attributes state. Rows are passed around as IAnsIntColl collections, and single
 * row objects come back from get_RowData. Members that take an index are written as get_ and set_
 * methods because C# cannot declare named indexed properties.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid as the CLSID means a new expression creates the instance through
    /// COM activation rather than a managed constructor. ClassInterfaceType.None stops the runtime
    /// from generating a class interface, so callers reach the members through the listed
    /// interfaces.
    /// </summary>
    [Guid("b9e3cf9e-abcf-4396-a6f3-f0a91d5ad0b5"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _DSImportedCrossSectionAlignmentCollectionAutoClass : IDSImportedCrossSectionAlignmentCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        [DispId(20000)]
        public virtual extern int NumberOfColumns { [DispId(20000), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The column title returns as a BSTR and reaches the caller as a managed string; any range
        /// check on iCol happens in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([In] int iCol);
        [DispId(20001)]
        public virtual extern int NumberOfRows { [DispId(20001), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The row object returns as an interface pointer typed IDSWorksheetRowDataAuto, whose
        /// members take column indexes in turn.
        /// </summary>
        [DispId(20002), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        /// <summary>
        /// The getter only returns the option strings as an IAnsBSTRColl interface; the option name
        /// passed to get_PromoteOrCreateOptionInEnvironment is marshalled as a BSTR.
        /// </summary>
        public virtual extern IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        public virtual extern int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Takes an int and returns an int, one COM round trip per call, so a loop from zero to
        /// NumberOfVisibleRows makes that many calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// The getter and setter both marshal the collection as an interface pointer, and the
        /// setter passes it In.
        /// </summary>
        public virtual extern IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        public virtual extern IAnsIntColl SelectedActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Promote and Create take the same arguments, a row collection plus two ints, and each
        /// returns an IAnsIDispColl. A failing HRESULT reaches managed code as an exception, not as
        /// a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Check([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// vtVal is marshalled as a VARIANT through UnmanagedType.Struct, so the boxed value's
        /// managed type picks the variant type: for example, an int becomes VT_I4 and a string
        /// becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// Unlike the other collection parameters here, these two carry no In attribute, but they
        /// are still passed as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);
        public virtual extern bool FilterFromGraphicsSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// This property is set-only, so the class gives no way to read the value back.
        /// </summary>
        public virtual extern IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();
        /// <summary>
        /// sortType is passed as a plain int, while SortNext takes only the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// The getter and setter share DispId 1, which COM dispatch treats as one property with get
        /// and put accessors; the general object members use DispIds 1 to 5 and 7.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(4)]
        public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        public virtual extern eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so a late-bound caller sees one Tag property
        /// indexed by an unsigned int. The hex DispIds 0x2712 to 0x2715 equal 10002 to 10005.
        /// </summary>
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);
        [DispId(10006), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2713), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [DispId(0x2714), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        public virtual extern uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Images, Comments, Figures and the Add methods return objects marshalled as IDispatch and
        /// typed as object, so callers cast them or call them late-bound to reach their members.
        /// </summary>
        [DispId(0x7535)]
        public virtual extern object Images { [DispId(0x7535), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7536), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        [DispId(0x7531), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        [DispId(0x7532), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        [DispId(0x7533)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7533)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7534)]
        public virtual extern object Figures { [DispId(0x7534), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// The getter and setter both use DispId 0x7537, which is 30007, next after the image,
        /// comment and figure members at 30001 to 30006.
        /// </summary>
        [DispId(0x7537)]
        public virtual extern bool Suppressed
        {
            [DispId(0x7537), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)]
            [param: In]
            set;
        }
    }
}
