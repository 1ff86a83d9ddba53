/*
 * Declares a managed wrapper for a COM class. Every member is an extern InternalCall stub, so the
 * CLR forwards each call to the native object and marshals the data: strings as BSTR, `object`
 * values as VARIANT or IDispatch, and collections as COM interface pointers. The class has no
 * fields, so the managed object holds no state of its own, and each property read or write goes to
 * the native side. The class implements three interfaces. Rows and columns are addressed by
 * integer index. Members that act on several rows at once take the rows as an IAnsIntColl.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// With ComImport and this Guid, `new` asks COM to create the class with that CLSID. FCanCreate
    /// marks it as creatable. ClassInterfaceType.None exposes no class interface of its own, so
    /// callers reach the members through the implemented interfaces.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("07b77dca-b618-4d81-9e36-6054f16ef1da")]
    [ComImport]
    public class _DSImportedConstraintEquationCollectionAutoClass : IDSImportedConstraintEquationCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// The DispIds in this class are fixed dispatch identifiers that late-bound IDispatch
        /// callers use to look up members. They must match the native type library, so changing a
        /// number breaks those callers without any compile error.
        /// </summary>
        [DispId(20000)]
        public virtual extern int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }

        /// <summary>
        /// Indexed COM properties like this one appear as get_ methods because C# cannot declare
        /// named indexed properties. The BSTR that comes back is converted into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([In] int iCol);

        [DispId(20001)]
        public virtual extern int NumberOfRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20001)]
            get;
        }

        /// <summary>
        /// Returns a COM interface pointer wrapped as IDSWorksheetRowDataAuto, which is the
        /// interface that _DSImportedContactClass implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        public virtual extern IAnsBSTRColl PromoteOrCreateOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A bool in COM interop marshals by default as VARIANT_BOOL, and the option string passes
        /// in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        public virtual extern int PrimaryPromoteOrCreateOptionIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Unlike NumberOfRows, this property and get_VisibleToGlobalIndex have no DispId
        /// attribute, so IDispatch callers rely on whatever identifiers the type library assigns.
        /// </summary>
        public virtual extern int NumberOfVisibleRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// Both the getter and the setter pass the collection as a COM interface pointer rather
        /// than as a managed array.
        /// </summary>
        public virtual extern IAnsIntColl VisibleActiveRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        public virtual extern IAnsIntColl SelectedActiveRows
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
        /// Promote and Create have the same signature: the rows to act on, plus an item and parent
        /// pair of the same kind that the row wrapper's get_CanPromoteOrCreate accepts. Each
        /// returns an IAnsIDispColl of dispatch objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Check([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// Because UnmanagedType.Struct is applied to an `object`, vtVal is sent as a VARIANT, so
        /// it must be a type that COM interop can convert into one. The one value is applied to
        /// `column` for every row in piRows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// These parameters have no explicit In attribute, but by-value interface parameters
        /// already default to In, so they marshal the same way as the others.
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
        /// This property is write-only. It has no getter, so code that tries to read it will not
        /// compile.
        /// </summary>
        public virtual extern IAnsIntColl VisibleGlobalIndices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();

        /// <summary>
        /// Sort takes a sort type as a plain int, while SortNext takes only the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// The members from here on use the low DispIds 1–7 and the 10000 and 30000 ranges. The
        /// 20000 range is kept for the worksheet members above.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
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
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// The @ prefix is needed because `class` is a C# keyword.
        /// </summary>
        [DispId(3)]
        public virtual extern int @Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent and Children come back as IDispatch, so they are typed `object`. Callers must
        /// cast them to a known interface or use late binding to call them.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so COM sees them as the getter and setter of one
        /// indexed Tag property with a uint index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount is a uint, the same unsigned type as the index taken by get_Tag and set_Tag.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        [DispId(30005)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// AddImage, AddComment and AddFigure each return the new item as IDispatch. Images,
        /// Comments and Figures return their collections the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        [DispId(30003)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(30004)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Suppressed can be read and written. The setter passes the bool in as a VARIANT_BOOL.
        /// </summary>
        [DispId(30007)]
        public virtual extern bool Suppressed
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
