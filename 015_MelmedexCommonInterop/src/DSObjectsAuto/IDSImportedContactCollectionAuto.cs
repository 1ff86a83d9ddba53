/*
 * Declares a dual COM interface through which managed code calls into a native, worksheet-style
 * collection of imported contacts. It exposes column and row counts, column titles and per-row
 * data objects. It also holds the visible and selected row sets, sorting, and promote, create,
 * check and set-value operations that each take a row-index collection. Naming, identity, state,
 * tagging and annotation members follow. Every member is marked InternalCall, so the runtime
 * forwards each call to the COM object, either through its vtable or, for late-bound callers,
 * through IDispatch using the DispId values.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// ComImport makes the runtime query the native object for this Guid, so it must equal the
    /// native interface ID. Because the interface is dual and vtable-bound, member order here must
    /// match the native vtable, and inserting, removing or reordering any member shifts every later
    /// slot.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    [Guid("09f58b28-1dee-4bd1-88b5-0e49daa3bdd7")]
    public interface IDSImportedContactCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// The property and its getter both carry DispId 20000, so a late-bound lookup and the
        /// property name resolve to the same member.
        /// </summary>
        [DispId(20000)]
        int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }

        /// <summary>
        /// A property with an argument is written as an explicit get_ method because C# properties
        /// cannot take parameters. The native BSTR result is converted to a managed string, and no
        /// range check on iCol happens on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        int NumberOfRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20001)]
            get;
        }

        /// <summary>
        /// The result is marshalled as an interface pointer, so the caller gets a runtime-callable
        /// wrapper over the native row object, not a copy of the row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(20002)]
        Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        /// <summary>
        /// Only a getter is declared, so option names can be read here but not replaced.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The option string goes in as a BSTR. A bool with no MarshalAs in COM interop travels as
        /// VARIANT_BOOL, where native true is -1 and any nonzero value maps to managed true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);

        int PrimaryPromoteOrCreateOptionIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        int NumberOfVisibleRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes one int and returns one int, and nothing on the managed side validates or converts
        /// the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// The param attribute on the setter applies In and Interface marshalling to the implicit
        /// value argument, so the collection is passed by reference to the native side.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Promote and Create share one signature: a row-index collection plus two ints, returning
        /// a collection of IDispatch objects. They have no explicit DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// vtVal is marshalled as UnmanagedType.Struct, which is a VARIANT, so its type depends on
        /// the managed value: an int arrives as VT_I4 and a string as VT_BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// These parameters have no explicit In, but by-value interface parameters are passed in by
        /// default, so both collections are sent to the native side in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        /// <summary>
        /// The bool is exchanged as VARIANT_BOOL in both directions.
        /// </summary>
        bool FilterFromGraphicsSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property is set-only, so the value cannot be read back through this interface.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so the caller gets no result from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();

        /// <summary>
        /// sortType is a plain int, and the managed side does not check its range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// The name is marshalled as a BSTR in both directions and uses DispId 1 for get and set.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent and Children are typed as object and marshalled as IDispatch, so callers must
        /// cast them or use late binding.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }

        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which makes them the two accessors of one
        /// indexed property. The index is unsigned, like TagCount, so a negative managed int needs
        /// an explicit cast and would wrap to a large value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Returns a VARIANT_BOOL, so a string not in use reads as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(30005)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(30005)]
            get;
        }

        /// <summary>
        /// Each Add method returns the new native object as an IDispatch-marshalled object, and the
        /// caller must cast it to use it early-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30006)]
        object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30001)]
        object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30002)]
        object AddFigure();

        [DispId(30003)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(30003)]
            get;
        }

        [DispId(30004)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [DispId(30004)]
            get;
        }

        /// <summary>
        /// Suppressed shares DispId 30007 across its getter and setter, and the bool is exchanged
        /// as VARIANT_BOOL.
        /// </summary>
        [DispId(30007)]
        bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            [param: In]
            set;
        }
    }
}
