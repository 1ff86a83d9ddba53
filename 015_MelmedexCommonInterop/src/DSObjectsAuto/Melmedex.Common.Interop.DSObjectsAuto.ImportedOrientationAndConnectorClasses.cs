/*
 * Declares two COM coclass wrappers whose members have no managed bodies: each extern member
 * marked InternalCall is routed by the runtime through an implemented interface to the native
 * object that the class Guid identifies. The first class serves a table of rows and columns, plus
 * promote, create, check, selection, visibility, sorting, tag and attachment operations. Its
 * get_RowData returns an IDSWorksheetRowDataAuto, the interface the second class implements for a
 * single row. Row positions pass between them as plain ints and as IAnsIntColl collections;
 * strings cross as BSTR and untyped values as VARIANT.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid acts as the CLSID, so constructing this class with new activates the native object
    /// through COM. ClassInterfaceType.None generates no class interface, so the object is reached
    /// only through the three listed interfaces.
    /// </summary>
    [Guid("9d108800-0781-49f6-a2a8-d26c72641432")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSImportedElementOrientationCollectionAutoClass : IDSImportedElementOrientationCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// IDispatch clients reach this member by the number 20000, so changing the number changes
        /// which native member a late-bound call reaches.
        /// </summary>
        [DispId(20000)]
        public virtual extern int NumberOfColumns { [DispId(20000), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// C# cannot declare named indexed properties, so this parameterized COM property appears
        /// as a get_ method. No managed check bounds iCol against NumberOfColumns; the value goes
        /// straight to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        public virtual extern int NumberOfRows { [DispId(20001), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A bool return marshals as VARIANT_BOOL by default in COM interop, so it needs no
        /// MarshalAs. The option string takes the same form as the entries of
        /// PromoteOrCreateOptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        public virtual extern int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Rows are counted two ways here, NumberOfRows and NumberOfVisibleRows.
        /// get_VisibleToGlobalIndex takes a visible position and returns another int, so a visible
        /// position and a row index need not be the same number.
        /// </summary>
        public virtual extern int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// The setter hands the managed reference to the native side as an interface pointer; the
        /// getter returns a wrapped collection.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Besides this whole-collection setter, the selection has per-row add and remove calls and
        /// a two-collection update call below.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Promote and Create take the same rows, item and parent arguments and both return a
        /// dispatch collection. The same item and parent pair is what get_CanPromoteOrCreate on a
        /// row accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// The managed value is marshalled as a VARIANT whose type follows the runtime type of the
        /// argument: a boxed int becomes VT_I4 and a string becomes VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// Without an explicit [In], these by-value interface parameters still marshal in one
        /// direction, into the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        public virtual extern bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// This property has only a setter, so C# code cannot read it back.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [param: In] [param: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();

        /// <summary>
        /// sortType is a plain int with no enum in this file, so the managed side does not limit
        /// which values are sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// The setter and getter share dispatch id 1 because they are the put and get of one
        /// dispatch property; the order the accessors are listed in has no effect.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; [return: MarshalAs(UnmanagedType.BStr)] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2)]
        public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(3)]
        public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The parent arrives as an IDispatch pointer typed as object; casting it to a specific
        /// interface triggers a QueryInterface on the native object.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(5)]
        public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_Tag and set_Tag share dispatch id 10006 because they are the get and put of one
        /// indexed property. The index is unsigned, like TagCount.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// An int loop counter compared against this uint count needs a conversion.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(30005)]
        public virtual extern object Images { [DispId(30005), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Each Add method returns the newly made item as an IDispatch pointer typed as object,
        /// like the Images, Comments and Figures collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        [DispId(30001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [DispId(30002), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(30003)]
        public virtual extern object Comments { [DispId(30003), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(30004)]
        public virtual extern object Figures { [DispId(30004), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(30007)]
        public virtual extern bool Suppressed { [DispId(30007), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(30007)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
    }

    /// <summary>
    /// This class implements only the single-row interface, so callers use it through
    /// IDSWorksheetRowDataAuto.
    /// </summary>
    [Guid("2c06124b-46ef-4819-bd72-c8bf73098167")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSImportedFlexibleRemoteConnectorClass : IDSWorksheetRowDataAuto
    {
        /// <summary>
        /// The column's data comes back as text here, while GetValue returns the same column as a
        /// VARIANT.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_DataAsString([In] int iColumn);

        /// <summary>
        /// item and parent mean the same pair that Promote and Create take on the collection class;
        /// get_Promoted takes only the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([In] int item);
        public virtual extern bool IsChecked { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_Type([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValid([In] int iCol);

        /// <summary>
        /// The edit-column members take a column, and get_EditColumnStringType and
        /// get_EditColumnValue take a second argument: an option string or an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([In] int iCol, [In, MarshalAs(UnmanagedType.BStr)] string bsOption);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([In] int iCol, [In] int index);

        /// <summary>
        /// The returned VARIANT is unboxed into a managed object whose type follows the variant
        /// type; for example, VT_R8 becomes a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetValue([In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] int iCol, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        public virtual extern int Color { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int NumberOfSubsets { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The environment is chosen here by a uint id, while the collection class takes an option
        /// string for its environment check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([In] uint envId);
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int Row { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
