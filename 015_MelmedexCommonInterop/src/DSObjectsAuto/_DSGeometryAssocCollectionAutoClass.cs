/*
 * Declares a creatable COM class whose extern members are all implemented by a native object that
 * the runtime instantiates from the CLSID below, so the class keeps no managed state and each call
 * crosses into COM through one of the three listed interfaces. The members fall into three groups:
 * a worksheet-style surface of columns, rows, visible and selected row sets, sorting and
 * promote/create; a general object surface of name, ID, parent, children, tags, images, comments
 * and figures; and geometry-association members that mostly take a uint index. None of the methods
 * uses PreserveSig, so a failing HRESULT from the native side surfaces as a .NET exception instead
 * of a return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with a Guid makes new create the COM object from that CLSID.
    /// ClassInterfaceType.None means no automatic class interface is generated, so COM clients
    /// reach this object only through the implemented interfaces.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E00EC864-2B21-4790-AA60-BAB75CF59A55")]
    public class _DSGeometryAssocCollectionAutoClass : IDSGeometryAssocCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// NumberOfColumns and NumberOfRows are read-only; their DispIds let late-bound IDispatch
        /// callers find them by number.
        /// </summary>
        [DispId(20000)]
        public virtual extern int NumberOfColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }

        /// <summary>
        /// A COM indexed property shows up in C# as a get_ method that takes the index. The native
        /// BSTR result is converted to a .NET string, and no setter is declared, so column titles
        /// can only be read here.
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
        /// The interface pointer returned by the native side is wrapped in a runtime callable
        /// wrapper and typed as IDSWorksheetRowDataAuto.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([In] int iRow);

        /// <summary>
        /// Read-only, and returned as an IAnsBSTRColl interface wrapper rather than as a managed
        /// array.
        /// </summary>
        public virtual extern IAnsBSTRColl PromoteOrCreateOptions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The option name is sent as a BSTR. The bool result uses the default COM marshaling for
        /// bool, which is VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        public virtual extern int PrimaryPromoteOrCreateOptionIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int NumberOfVisibleRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A plain int-to-int call into the native object. An index the native side rejects comes
        /// back as a failing HRESULT and is raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// VisibleActiveRows and SelectedActiveRows can be read and replaced; the setters hand the
        /// native object an IAnsIntColl interface pointer.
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
        /// Promote and Create share one signature: a collection of row indices plus two ints. Each
        /// returns its results as an IAnsIDispColl.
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
        /// vtVal is marshaled as a VARIANT, so boxed numbers, strings and other convertible values
        /// can be passed through the same parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([In] int row);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// These parameters carry no [In] attribute, but interface parameters default to in-only,
        /// so they marshal the same way as the [In] parameters elsewhere.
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
        /// Only a setter is declared, so C# code can assign VisibleGlobalIndices but cannot read
        /// it.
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
        /// Sort takes an explicit int sort type, while SortNext takes only the column.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Sort([In] int iColumn, [In] int sortType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([In] int iColumn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// DispIds 1 to 7 belong to the general object surface. Of these, only Name has a setter;
        /// ID, Class, Parent, Children and State are read-only.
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

        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object. Callers must cast
        /// them to a known interface or use late binding to reach their members.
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
        /// eObjectState is an enum, so it is marshaled as its underlying integer value.
        /// </summary>
        [DispId(7)]
        public virtual extern eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter of one
        /// indexed COM property. The index is unsigned, so C# callers cannot pass a negative value
        /// without an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// The tag text is passed as a BSTR to AddTag, RemoveTag and get_IsTagInUse.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Images, Comments and Figures are read-only IDispatch collections. AddImage, AddComment
        /// and AddFigure each return the object the native side creates, typed as object.
        /// </summary>
        [DispId(30005)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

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

        [DispId(10)]
        public virtual extern bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void ReassociateSelectedItems();

        [DispId(12)]
        public virtual extern bool EditMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            set;
        }

        /// <summary>
        /// Get and set the annotation display type as a DSGeomAssocAnnotationType enum value,
        /// marshaled as its integer.
        /// </summary>
        [DispId(14)]
        public virtual extern DSGeomAssocAnnotationType AnnotationDisplayType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes two unsigned values, an id and a data index, and returns one
        /// DSGeometryAssociativityState.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern DSGeometryAssociativityState get_GeometryAssociativityStateForIndex([In] uint idVal, [In] uint dataIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void ClearGeometryAssociativityState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern void CollectDetailDataForSelectedRow();

        /// <summary>
        /// DetailedReferenceCount is read-only. The getters that follow each take a single uint
        /// index and return one value for that index.
        /// </summary>
        [DispId(18)]
        public virtual extern uint DetailedReferenceCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern uint get_ReferenceId([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern uint get_PartId([In] uint index);

        /// <summary>
        /// Unlike the neighbouring scalar getters, get_BodyIds returns an IDispatch object typed as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_BodyIds([In] uint index);

        /// <summary>
        /// DispId 23 is declared before 22. Late-bound callers match members by DispId, so the
        /// order of declarations in this class does not change which member they reach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool get_IsRelinked([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern int get_NumberofMatches([In] uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool get_IsPartValid([In] uint index);

        /// <summary>
        /// Read-only; the DSRefType enum value is marshaled as its integer.
        /// </summary>
        [DispId(25)]
        public virtual extern DSRefType ReferenceTypeForSelectedItem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_QueryString([In] uint index);

        [DispId(27)]
        public virtual extern bool ShowBoundingBox
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            [param: In]
            set;
        }

        /// <summary>
        /// get_State(uint) can coexist with the State property because the property's accessor
        /// takes no arguments. The property returns an eObjectState, while this method returns a
        /// DSGeometryAssociativityState for one index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        public virtual extern DSGeometryAssociativityState get_State([In] uint index);

        /// <summary>
        /// Takes an unsigned id and returns the matching row indices as an IDispatch object rather
        /// than as a typed collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object get_RowIndicesForDSId([In] uint DSId);

        /// <summary>
        /// ShowBoundingBox and ShowGeomTessellation are read-write bool flags; each get and set is
        /// a separate call into the native object.
        /// </summary>
        [DispId(30)]
        public virtual extern bool ShowGeomTessellation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes no arguments, so it acts on whatever items the native object currently holds as
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(31)]
        public virtual extern void RemoveSelectedItems();
    }
}
