/*
 * Declares a dual COM interface through which managed code works with a table-like data set held
 * by a native object. It covers column and row counts, per-row data objects, visible and selected
 * row sets, bulk operations over row sets, sorting, and a block of name, tag, attachment and
 * suppression members. No member has a body, and each one is marked InternalCall, so every call
 * goes through the runtime's COM proxy to the native object. The row-set parameters use the same
 * IAnsIntColl type that VisibleActiveRows and SelectedActiveRows return.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #pragma warning disable 1591

    /// <summary>
    /// ComImport makes the runtime query the native object for exactly this GUID. InterfaceIsDual
    /// lets callers bind either through the vtable or late through IDispatch by DispId. The vtable
    /// of a ComImport interface is laid out from the members declared here, in declaration order.
    /// Reordering, inserting or removing members shifts the slots, so calls would land on the wrong
    /// native method.
    /// </summary>
    [Guid("d5ab70eb-3619-4e71-859f-c7e89f006812")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedBoltPretensionCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// The DispId is repeated on the property and on its getter so late-bound IDispatch calls
        /// resolve to the same member id.
        /// </summary>
        [DispId(20000)]
        int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }
        /// <summary>
        /// C# cannot declare a named property that takes a parameter, so this parameterized getter
        /// is written as an explicit get_ method. The title comes back as a BSTR that the marshaler
        /// turns into a managed string.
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
        /// Each row comes back as its own COM interface object rather than as plain values, so cell
        /// access goes through IDSWorksheetRowDataAuto.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        /// <summary>
        /// Only a getter is declared. It returns a string collection as an interface pointer, and
        /// its entries are BSTRs of the same kind that get_PromoteOrCreateOptionInEnvironment
        /// takes.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// NumberOfVisibleRows is a separate count from NumberOfRows.
        /// </summary>
        int NumberOfVisibleRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// get_VisibleToGlobalIndex converts a position among the visible rows into an int index.
        /// The native object decides how that mapping is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// Both the getter and the setter pass the collection as a COM interface pointer, not as a
        /// managed array.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Promote and Create share one signature: a row collection plus two ints, returning a
        /// collection of IDispatch objects. The meaning of item and parent is defined by the native
        /// side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        /// <summary>
        /// One call covers a whole row set with a single bool, rather than one call per row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// vtVal is marshaled as a VARIANT (UnmanagedType.Struct), so a boxed value of any type
        /// that COM VARIANT conversion supports can be passed. One value is sent together with the
        /// whole row set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        /// <summary>
        /// AddSelectedActiveRow and RemoveSelectedActiveRow change one row per call.
        /// UpdateSelectedActiveRows takes a selected set and an unselected set together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so this collection can be written through this interface but
        /// not read back.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        /// <summary>
        /// sortType is passed as a plain int with no enum attached. SortNext takes only a column
        /// index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// Name is a read-write BSTR property, with the same DispId on the property and both
        /// accessors.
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
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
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
        /// Parent and Children are returned as IDispatch and surface as object. Managed callers
        /// must cast them or use late binding to reach their members.
        /// </summary>
        [DispId(4)]
        object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(5)]
        object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// State is read-only and typed with the eObjectState enum, which is marshaled as its
        /// underlying integer.
        /// </summary>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of one
        /// parameterized property. The index is unsigned, matching the uint TagCount.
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
        /// <summary>
        /// Images, Comments and Figures return their collections as IDispatch. AddImage, AddComment
        /// and AddFigure take no arguments and return the new object as IDispatch.
        /// </summary>
        [DispId(30005)]
        object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(30003)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        [DispId(30004)]
        object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Suppressed is the last declared member, so it occupies the final vtable slot of this
        /// interface.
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

    #pragma warning restore 1591
}
