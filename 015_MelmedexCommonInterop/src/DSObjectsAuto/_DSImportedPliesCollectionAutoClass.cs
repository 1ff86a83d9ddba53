/*
 * Declares a managed wrapper for a COM collection class, identified by its CLSID, that implements
 * IDSImportedPliesCollectionAuto, IDSExternalModelDataCollAuto and IDSWorksheetDataAuto. Callers
 * learn the table's shape from NumberOfColumns, NumberOfRows and get_ColumnTitle, and fetch each
 * row as an IDSWorksheetRowDataAuto. Bulk operations such as Check, SetColumnValue, Promote and
 * Create take a set of row numbers as an IAnsIntColl. Every member is extern and forwarded by the
 * runtime to the COM object, and the wrapper keeps no managed state of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes construction create the COM object, and
    /// ClassInterfaceType.None means no class interface is generated for it.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("c58d6305-13db-4284-bdf7-50c9a36e3672")]
    public class _DSImportedPliesCollectionAutoClass : IDSImportedPliesCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// DispIds are the identifiers used when a member is invoked late-bound through IDispatch,
        /// so they must match the numbers the COM server assigns; changing one breaks late-bound
        /// callers but not calls bound through the interface vtable.
        /// </summary>
        [DispId(20000)]
        public virtual extern int NumberOfColumns { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20000)]
            get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_ColumnTitle([In] int iCol);
        [DispId(20001)]
        public virtual extern int NumberOfRows { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20001)]
            get; }
        /// <summary>
        /// Rows come back typed as IDSWorksheetRowDataAuto, the interface that
        /// _DSImportedPliesClass and _DSImportedPointMassClass implement; iRow is passed unchanged,
        /// so its meaning and range are decided by the COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        public extern virtual IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        public virtual extern IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)] [return:
            MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);
        public virtual extern int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public virtual extern int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Maps an index counted among the visible rows to a global row index; the COM object
        /// computes the mapping on each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// Getter and setter both pass the row set as a COM interface pointer of type IAnsIntColl.
        /// </summary>
        public virtual extern IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return:
            MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        public virtual extern IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)] [return:
            MarshalAs(UnmanagedType.Interface)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Promote and Create share one signature: piRows names the rows, item and parent are
        /// passed through unchanged, and the result comes back as an IAnsIDispColl. Row objects
        /// expose get_CanPromoteOrCreate, which takes the same item and parent parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows,
            [In] int item, [In] int parent);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item,
            [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Check([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// The value travels as a VARIANT, like the row-level SetValue, but it goes with a
        /// collection of rows instead of a single column index on one row.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column,
            [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// These parameters carry no [In] attribute, unlike their neighbours. Interface parameters
        /// marshal in-only by default, so the marshaling is the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void UpdateSelectedActiveRows(
            [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows,
            [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);
        public virtual extern bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get;
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// VisibleGlobalIndices has only a setter, so its current value cannot be read back through
        /// this wrapper.
        /// </summary>
        public virtual extern IAnsIntColl VisibleGlobalIndices {
            [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SignalRefreshed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// The getter and setter of Name share DispId 1, which is how COM pairs the two accessors
        /// of one property. get_Tag and set_Tag below share 10006 for the same reason, forming an
        /// indexed property with a uint index.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)]
            get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.BStr)]
            set; }
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
            get; }
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)]
            get; }
        /// <summary>
        /// IDispatch returns arrive as plain object, so Parent and Children must be cast to a known
        /// interface or used late-bound before their members can be called.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return:
            MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        public virtual extern object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return:
            MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        public virtual extern eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)]
            get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10006)]
        public extern virtual string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public extern virtual void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public extern virtual void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public extern virtual void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public extern virtual bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)]
            get; }
        [DispId(30005)]
        public virtual extern object Images { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30005)] [return:
            MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// AddImage, AddComment and AddFigure take no arguments and each returns only an IDispatch
        /// object, which needs the same cast or late binding as Parent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        public extern virtual object AddImage();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30001)]
        public extern virtual object AddComment();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30002)]
        public extern virtual object AddFigure();
        [DispId(30003)]
        public virtual extern object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30003)] [return:
            MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30004)]
        public virtual extern object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30004)] [return:
            MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30007)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30007)]
            get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30007)] [param: In] set; }
        /// <summary>
        /// MaterialEnumsIdMap, NumberOfSections and TotalNumberOfLayers are read-only and carry
        /// DispIds 12 to 14, after the 1 to 7 used by Name through State.
        /// </summary>
        [DispId(12)]
        public virtual extern IAnsBSTRVARIANTPairColl MaterialEnumsIdMap { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(13)]
        public virtual extern int NumberOfSections { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)]
            get; }
        [DispId(14)]
        public virtual extern int TotalNumberOfLayers { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)]
            get; }
    }
}
