/*
 * Declares a managed view of a native COM interface, so .NET code can call a geometry-association
 * table object through its runtime callable wrapper. ComImport with the fixed Guid binds the
 * interface to the native one, and InterfaceIsDual exposes each member both through the vtable and
 * through IDispatch by DispId. The members cover table shape (columns, rows, visible rows), row
 * selection and edits passed as IAnsIntColl row sets, sorting, tags, attached comments and
 * figures, and per-index reference lookups. Members marked new redeclare inherited ones. Vtable
 * calls bind by slot, so the declaration order of members and accessors must match the native
 * interface, and reordering, inserting or removing a member shifts every later slot.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    using Melmedex.Common.Interop.idlDSLibrary;
    
    
    /// <summary>
    /// Interface IDSGeometryAssocCollectionAuto</summary>
    [Guid("d01d5597-c636-4c75-a286-45361f3c1a3b")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSGeometryAssocCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto {
        
        /// <summary>
        /// Property NumberOfColumns</summary>
        [DispId(20000)]
        int NumberOfColumns {
            // Read-only getter with DispId 20000 on both the property and the accessor, so
            // late-bound callers and the vtable agree. The count comes back as a 32-bit int, and
            // get_ColumnTitle takes the same int type for its column argument.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }

        /// <summary>
        /// Method get_ColumnTitle</summary>
        /// <param name="iCol">In parameter iCol</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] [MarshalAs(UnmanagedType.I4)] int iCol);

        /// <summary>
        /// Property NumberOfRows</summary>
        [DispId(20001)]
        int NumberOfRows {
            // Row count getter that pairs with get_RowData below, whose int row argument uses the
            // same 32-bit type. Late-bound callers reach it as DispId 20001.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(20001)]
            get;
        }

        /// <summary>
        /// Method get_RowData</summary>
        /// <param name="iRow">In parameter iRow</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] [MarshalAs(UnmanagedType.I4)] int iRow);

        /// <summary>
        /// Property PromoteOrCreateOptions</summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions {
            // Returns the options collection as a COM interface pointer wrapped as IAnsBSTRColl.
            // There is no setter, so the collection can only be read through this property. No
            // DispId is given here.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Method get_PromoteOrCreateOptionInEnvironment</summary>
        /// <param name="bsOption">In parameter bsOption</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// Property PrimaryPromoteOrCreateOptionIndex</summary>
        int PrimaryPromoteOrCreateOptionIndex {
            // Read-only int with no setter and no DispId. The declaration places no bound on its
            // value, so callers that index with it need to check it against the collection they
            // apply it to.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Property NumberOfVisibleRows</summary>
        int NumberOfVisibleRows {
            // Read-only count. get_VisibleToGlobalIndex below takes an int visible index of the
            // same type and returns an int, and the declaration alone does not fix the valid index
            // range.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Method get_VisibleToGlobalIndex</summary>
        /// <param name="visibleIndex">In parameter visibleIndex</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] [MarshalAs(UnmanagedType.I4)] int visibleIndex);

        /// <summary>
        /// Property VisibleActiveRows</summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows {
            // The getter hands back the row set as an IAnsIntColl interface pointer, which is the
            // same type Promote, Create, Check and SetColumnValue accept as their row argument.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // The setter passes the collection in-only as an interface pointer, so the native side
            // receives a reference to the caller's object and nothing is marshaled back on return.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Property SelectedActiveRows</summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows {
            // Getter for the selected row set. The selection can also be changed row by row
            // through AddSelectedActiveRow and RemoveSelectedActiveRow, or in bulk through
            // UpdateSelectedActiveRows, which takes two IAnsIntColl sets.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // Setter for the selected set. Like the VisibleActiveRows setter it is in-only, so
            // changes the callee makes to the parameter itself are not copied back.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Method Promote</summary>
        /// <param name="piRows">In parameter piRows</param>
        /// <param name="item">In parameter item</param>
        /// <param name="parent">In parameter parent</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] [MarshalAs(UnmanagedType.I4)] int item, [In] [MarshalAs(UnmanagedType.I4)] int parent);

        /// <summary>
        /// Method Create</summary>
        /// <param name="piRows">In parameter piRows</param>
        /// <param name="item">In parameter item</param>
        /// <param name="parent">In parameter parent</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] [MarshalAs(UnmanagedType.I4)] int item, [In] [MarshalAs(UnmanagedType.I4)] int parent);

        /// <summary>
        /// Method Check</summary>
        /// <param name="piRows">In parameter piRows</param>
        /// <param name="val">In parameter val</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Check([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] [MarshalAs(UnmanagedType.VariantBool)] bool val);

        /// <summary>
        /// Method SetColumnValue</summary>
        /// <param name="piRows">In parameter piRows</param>
        /// <param name="vtVal">In parameter vtVal</param>
        /// <param name="column">In parameter column</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] [MarshalAs(UnmanagedType.I4)] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Method AddSelectedActiveRow</summary>
        /// <param name="row">In parameter row</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] [MarshalAs(UnmanagedType.I4)] int row);

        /// <summary>
        /// Method RemoveSelectedActiveRow</summary>
        /// <param name="row">In parameter row</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] [MarshalAs(UnmanagedType.I4)] int row);

        /// <summary>
        /// Method UpdateSelectedActiveRows</summary>
        /// <param name="pSelectedRows">In parameter pSelectedRows</param>
        /// <param name="pUnselectedRows">In parameter pUnselectedRows</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        /// <summary>
        /// Property FilterFromGraphicsSelection</summary>
        bool FilterFromGraphicsSelection {
            // Bool getter with no DispId. Under COM interop default marshaling a bool crosses as
            // VARIANT_BOOL, the same form Check requests explicitly for its val argument, where
            // true is sent as -1.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;

            // The setter is marked In, so the flag is passed by value to the native object and
            // only that direction is marshaled.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Property VisibleGlobalIndices</summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices {
            // Write-only property. Only a setter is declared, so managed code can assign the index
            // collection but cannot read it back through this interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Method SignalRefreshed</summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SignalRefreshed();

        /// <summary>
        /// Method Sort</summary>
        /// <param name="iColumn">In parameter iColumn</param>
        /// <param name="sortType">In parameter sortType</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Sort([In] [MarshalAs(UnmanagedType.I4)] int iColumn, [In] [MarshalAs(UnmanagedType.I4)] int sortType);

        /// <summary>
        /// Method SortNext</summary>
        /// <param name="iColumn">In parameter iColumn</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SortNext([In] [MarshalAs(UnmanagedType.I4)] int iColumn);

        /// <summary>
        /// Method SetRefIdForSubDataDisplay</summary>
        /// <param name="iIndex">In parameter iIndex</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] [MarshalAs(UnmanagedType.I4)] int iIndex);

        /// <summary>
        /// Property Name</summary>
        [DispId(1)]
        new string Name {
            // The new modifier hides the Name member inherited from a base interface, so this
            // redeclaration gets its own slot in this interface's vtable, and DispId 1 keeps
            // late-bound lookup the same. The marshaler converts the BSTR return to a managed
            // string and releases the native buffer.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // The setter sends the string as a BSTR allocated for the call, and In means no value
            // comes back through the parameter.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Property ID</summary>
        [DispId(2)]
        new int ID {
            // Read-only int with DispId 2, redeclared with new like Name. No setter exists, so the
            // value can only be read from the native object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Property Class</summary>
        [DispId(3)]
        new int Class {
            // Read-only int with DispId 3, also redeclared with new. Callers get the raw 32-bit
            // value with no enum type attached.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Property Parent</summary>
        [DispId(4)]
        new object Parent {
            // Returned as IDispatch, so callers receive a late-bound object and must cast it to a
            // known interface or use dynamic access to call members on it.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Property Children</summary>
        [DispId(5)]
        new object Children {
            // Same IDispatch-typed return as Parent, with DispId 5. The declared type is object,
            // so this declaration promises no specific collection interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Property State</summary>
        [DispId(7)]
        new eObjectState State {
            // Returns an eObjectState value. Enums cross COM as their underlying integer, so a
            // value the enum does not name still arrives unchanged.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// Property get_Tag</summary>
        /// <param name="index">In parameter index</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Property set_Tag</summary>
        /// <param name="index">In parameter index </param>
        /// <param name="newVal">In parameter newVal</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In] [MarshalAs(UnmanagedType.U4)] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Method AddTag</summary>
        /// <param name="newVal">In parameter newVal</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Method RemoveTag</summary>
        /// <param name="tagToRemove">In parameter tagToRemove</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Method get_IsTagInUse</summary>
        /// <param name="tagToCheck">In parameter tagToCheck</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Property TagCount</summary>
        [DispId(10002)]
        uint TagCount {
            // Count of tags as an unsigned 32-bit value. get_Tag and set_Tag use uint indices of
            // the same type, and they share DispId 10006 as the get and put halves of one indexed
            // property.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Property Images</summary>
        [DispId(30005)]
        new object Images {
            // Image collection returned as IDispatch with DispId 30005. AddImage just below uses
            // DispId 30006 and also returns its result as IDispatch.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Method AddImage</summary>
        [DispId(30006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddImage();

        /// <summary>
        /// Method AddComment</summary>
        [DispId(30001)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddComment();

        /// <summary>
        /// Method AddFigure</summary>
        [DispId(30002)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddFigure();

        /// <summary>
        /// Property Comments</summary>
        [DispId(30003)]
        new object Comments {
            // Getter for the comments object with DispId 30003. AddComment, declared earlier with
            // DispId 30001, returns a single object as IDispatch.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Property Figures</summary>
        [DispId(30004)]
        new object Figures {
            // Figures getter with DispId 30004. It matches AddFigure (30002) by type, since both
            // return object marshaled as IDispatch.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Property Suppressed</summary>
        [DispId(30007)]
        new bool Suppressed {
            // Bool getter redeclared with new under DispId 30007.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            get;

            // Setter for the same DispId 30007. The order of attributes on an accessor has no
            // effect on marshaling; only the position of the accessor decides its vtable slot.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(30007)]
            set;
        }

        /// <summary>
        /// Property Visible</summary>
        [DispId(10)]
        new bool Visible {
            // Getter for Visible with DispId 10, hiding the inherited member through new.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;

            // In-only setter for Visible under the same DispId 10 as the getter, which is how
            // IDispatch pairs a property get with its put.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(10)]
            set;
        }

        /// <summary>
        /// Method ReassociateSelectedItems</summary>
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ReassociateSelectedItems();

        /// <summary>
        /// Property EditMode</summary>
        [DispId(12)]
        bool EditMode {
            // EditMode getter with DispId 12. Unlike Suppressed and Visible, it carries no new
            // modifier.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;

            // Setter with DispId 12. Bool parameters on this interface, apart from Check's val,
            // use default COM marshaling rather than an explicit MarshalAs.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(12)]
            set;
        }

        /// <summary>
        /// Property AnnotationDisplayType</summary>
        [DispId(14)]
        DSGeomAssocAnnotationType AnnotationDisplayType {
            // Returns a DSGeomAssocAnnotationType enum, carried across COM as its underlying
            // integer.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;

            // Setter under the same DispId 14. Any integer held in the enum type is passed
            // through, with no range check on the managed side.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(14)]
            set;
        }

        /// <summary>
        /// Method get_GeometryAssociativityStateForIndex</summary>
        /// <param name="idVal">In parameter idVal</param>
        /// <param name="dataIndex">In parameter dataIndex</param>
        [DispId(15)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        DSGeometryAssociativityState get_GeometryAssociativityStateForIndex([In] [MarshalAs(UnmanagedType.U4)] uint idVal, [In] [MarshalAs(UnmanagedType.U4)] uint dataIndex);

        /// <summary>
        /// Method ClearGeometryAssociativityState</summary>
        [DispId(16)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ClearGeometryAssociativityState();

        /// <summary>
        /// Method CollectDetailDataForSelectedRow</summary>
        [DispId(17)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CollectDetailDataForSelectedRow();

        /// <summary>
        /// Property DetailedReferenceCount</summary>
        [DispId(18)]
        uint DetailedReferenceCount {
            // Unsigned count with DispId 18. get_ReferenceId, get_PartId, get_BodyIds,
            // get_IsRelinked, get_NumberofMatches, get_IsPartValid and get_QueryString each take a
            // uint index of the same type. DispIds need not follow declaration order, as with 23
            // before 22 there, because IDispatch binds by id while the vtable binds by position.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
        }

        /// <summary>
        /// Method get_ReferenceId</summary>
        /// <param name="index">In parameter index</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(19)]
        uint get_ReferenceId([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_PartId</summary>
        /// <param name="index">In parameter index</param>
        [DispId(20)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        uint get_PartId([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_BodyIds</summary>
        /// <param name="index">In parameter index</param>
        [DispId(21)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_BodyIds([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_IsRelinked</summary>
        /// <param name="index">In parameter index</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(23)]
        bool get_IsRelinked([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_NumberofMatches</summary>
        /// <param name="index">In parameter index</param>
        [DispId(22)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int get_NumberofMatches([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_IsPartValid</summary>
        /// <param name="index">In parameter index</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(24)]
        bool get_IsPartValid([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Property ReferenceTypeForSelectedItem</summary>
        [DispId(25)]
        DSRefType ReferenceTypeForSelectedItem {
            // Read-only DSRefType value with DispId 25. Unlike the per-index getters around it, it
            // takes no index argument.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        /// <summary>
        /// Method get_QueryString</summary>
        /// <param name="index">In parameter index</param>
        [DispId(26)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_QueryString([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Property ShowBoundingBox</summary>
        [DispId(27)]
        bool ShowBoundingBox {
            // ShowBoundingBox getter with DispId 27, using default bool marshaling.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;

            // In-only bool setter sharing DispId 27 with the getter.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(27)]
            set;
        }

        /// <summary>
        /// Method get_State</summary>
        /// <param name="index">In parameter index</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(28)]
        DSGeometryAssociativityState get_State([In] [MarshalAs(UnmanagedType.U4)] uint index);

        /// <summary>
        /// Method get_RowIndicesForDSId</summary>
        /// <param name="DSId">In parameter DSId</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(29)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_RowIndicesForDSId([In] [MarshalAs(UnmanagedType.U4)] uint DSId);

        /// <summary>
        /// Property ShowGeomTessellation</summary>
        [DispId(30)]
        bool ShowGeomTessellation {
            // ShowGeomTessellation getter with DispId 30.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;

            // In-only bool setter for DispId 30. RemoveSelectedItems follows with DispId 31 and
            // takes no arguments, making it the last vtable slot this interface declares.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(30)]
            set;
        }

        /// <summary>
        /// Method RemoveSelectedItems</summary>
        [DispId(31)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveSelectedItems();
    }
}
