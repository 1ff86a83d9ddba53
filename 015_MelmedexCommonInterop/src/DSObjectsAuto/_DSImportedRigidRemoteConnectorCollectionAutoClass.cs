/*
 * Declares a COM-imported class made only of extern InternalCall stubs, so the runtime forwards
 * every call to the registered COM object and no logic runs in managed code. Its members serve
 * three interfaces. The first covers a worksheet-style table: column count and titles, row count,
 * and per-row IDSWorksheetRowDataAuto objects. The second covers row visibility, selection,
 * sorting and Promote/Create, driven by IAnsIntColl row collections. The third covers general
 * object members such as name, parent, tags, comments, figures, images and suppression. Values
 * cross the boundary as BSTR strings, COM interfaces, IDispatch objects or VARIANTs, as the
 * MarshalAs attributes state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes new on this class create the COM object registered under that
    /// CLSID. ClassInterfaceType.None generates no class interface, so COM callers see only the
    /// listed interfaces.
    /// </summary>
    [ComImport]
    [Guid("204C9518-7914-4677-8B68-D786A15A0DF0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSImportedRigidRemoteConnectorCollectionAutoClass : IDSImportedRigidRemoteConnectorCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// DispId 20000 is repeated on the getter so the accessor carries the same IDispatch
        /// identifier. There is no backing field, so each read goes to the COM object and nothing
        /// is cached.
        /// </summary>
        [DispId(20000)]
        public extern virtual int NumberOfColumns
        {
            [DispId(20000)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Column titles are an indexed COM property exposed as a get_ method. The BSTR result is
        /// marshaled to a managed string, and any range check on iCol happens inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        public extern virtual int NumberOfRows
        {
            [DispId(20001)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Each call returns a row object typed as IDSWorksheetRowDataAuto, the interface that
        /// _DSImportedShellThicknessClass in this document implements.
        /// </summary>
        [DispId(20002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        /// <summary>
        /// Returns the option strings as an IAnsBSTRColl interface pointer. The option test and the
        /// primary index below are separate calls, each answered by the COM object.
        /// </summary>
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_PromoteOrCreateOptionInEnvironment([In][MarshalAs(UnmanagedType.BStr)] string bsOption);

        public extern virtual int PrimaryPromoteOrCreateOptionIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Visible rows have their own count and an index method, get_VisibleToGlobalIndex, which
        /// takes an int visible index and returns an int.
        /// </summary>
        public extern virtual int NumberOfVisibleRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// Row collections pass as COM interface pointers in both directions, so the setter hands
        /// the IAnsIntColl reference to the COM object instead of copying its items in managed
        /// code.
        /// </summary>
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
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
        /// Promote and Create take the same arguments: a row collection plus item and parent ints.
        /// This is the same item and parent pair that
        /// IDSWorksheetRowDataAuto.get_CanPromoteOrCreate accepts. Both return an IAnsIDispColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Check([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// vtVal is marshaled as a VARIANT, so the managed object must be a type the interop
        /// marshaler can convert, such as a number, a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetColumnValue([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In][MarshalAs(UnmanagedType.Struct)] object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        
        /// <summary>
        /// The bool is marshaled as a COM VARIANT_BOOL by default in both directions.
        /// </summary>
        public extern virtual bool FilterFromGraphicsSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Write-only, so managed code cannot read this value back through this property.
        /// </summary>
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SignalRefreshed();

        /// <summary>
        /// Sort takes a column and an int sortType whose values are defined by the COM object.
        /// SortNext takes only the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// DispIds 1 through 7 are the identifiers a late-bound IDispatch caller uses. Among those
        /// members, Name is the only one with a setter.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        public extern virtual int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        public extern virtual int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent and Children come back as IDispatch typed as object, so managed callers must cast
        /// to a known interface or use late binding.
        /// </summary>
        [DispId(4)]
        public extern virtual object Parent
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public extern virtual object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because together they form one indexed Tag
        /// property. The index is unsigned, matching the uint type of TagCount.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual string get_Tag([In] uint index);

        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Tags can also be added and removed by string value, and get_IsTagInUse checks a string
        /// without needing an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public extern virtual void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public extern virtual uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Images, Comments and Figures return IDispatch objects, and AddImage, AddComment and
        /// AddFigure each return an IDispatch object as well.
        /// </summary>
        [DispId(30005)]
        public extern virtual object Images
        {
            [DispId(30005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(30001)]
        public extern virtual object AddComment();

        [DispId(30002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();

        [DispId(30003)]
        public extern virtual object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(30004)]
        public extern virtual object Figures
        {
            [DispId(30004)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read and written through the COM object on every access; no managed field holds the
        /// value.
        /// </summary>
        [DispId(30007)]
        public extern virtual bool Suppressed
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
