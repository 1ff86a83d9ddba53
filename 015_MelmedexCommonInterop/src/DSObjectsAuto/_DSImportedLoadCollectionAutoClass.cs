/*
 * Declares a managed wrapper over a native COM object that answers to three automation interfaces
 * at once. The first covers row and column counts, row lookup, selection, sorting and filtering.
 * The second covers calls that act on a collection of rows and return collections. The third
 * covers tags, attached images, comments and figures, and load settings. Creating the class makes
 * the runtime create the COM object from the class GUID, and each member is an extern call passed
 * straight to that object, so no managed state lives here. A failed HRESULT from any call surfaces
 * as an exception, and the native object stays alive until the wrapper is finalized or released
 * with Marshal.ReleaseComObject.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport together with the Guid makes `new _DSImportedLoadCollectionAutoClass()` call
    /// CoCreateInstance with that CLSID, so the GUID must match the registered native class. With
    /// ClassInterfaceType.None no class interface is generated, so each member reaches the object
    /// through one of the three interfaces listed on the class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("fd1d82c8-6f34-4386-b480-7a23ee826131")]
    public class _DSImportedLoadCollectionAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSImportedLoadCollectionAuto, Melmedex.Common.Interop.DSObjectsAuto.IDSExternalModelDataCollAuto, Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetDataAuto
    {
        /// <summary>
        /// The DispId values in the 20000 range are the identifiers that late-bound callers pass to
        /// IDispatch::Invoke. They must keep matching the native type library, because a renumbered
        /// ID would invoke a different member or fail.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20000)]
        public virtual extern System.Int32 NumberOfColumns { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20000)] get; }
        /// <summary>
        /// The COM indexed property ColumnTitle appears as a get_ method that takes the column
        /// index. The returned BSTR is converted to a managed string, and the marshaler frees the
        /// native buffer afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_ColumnTitle([System.Runtime.InteropServices.In] System.Int32 iCol);
        [System.Runtime.InteropServices.DispId(20001)]
        public virtual extern System.Int32 NumberOfRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(20001)] get; }
        /// <summary>
        /// Returns the row for iRow as an IDSWorksheetRowDataAuto interface pointer. That pointer
        /// gets its own runtime callable wrapper holding its own COM reference, so it can be
        /// released independently of this object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20002)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetRowDataAuto get_RowData([System.Runtime.InteropServices.In] System.Int32 iRow);
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
        /// <summary>
        /// The option string goes across as a BSTR. The Boolean result crosses as a VARIANT_BOOL,
        /// where 0 becomes false and any non-zero value, normally -1, becomes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_PromoteOrCreateOptionInEnvironment([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsOption);
        public virtual extern System.Int32 PrimaryPromoteOrCreateOptionIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        public virtual extern System.Int32 NumberOfVisibleRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
        /// <summary>
        /// The visibleIndex argument is not checked on the managed side. An out-of-range value
        /// reaches the native object unchanged, and any failure HRESULT it returns is thrown as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 get_VisibleToGlobalIndex([System.Runtime.InteropServices.In] System.Int32 visibleIndex);
        /// <summary>
        /// VisibleActiveRows is a read-write property. The getter hands back an IAnsIntColl
        /// interface pointer, and the setter passes the assigned collection's interface pointer in
        /// as an in-only argument.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// SelectedActiveRows marshals exactly like VisibleActiveRows. AddSelectedActiveRow,
        /// RemoveSelectedActiveRow and UpdateSelectedActiveRows below take single rows or pairs of
        /// collections instead of a whole collection.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// Promote and Create share one signature. The rows travel as an IAnsIntColl interface
        /// pointer, item and parent go by value as Int32, and the result comes back as an
        /// IAnsIDispColl interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);
        /// <summary>
        /// Create uses the same parameter and return marshaling as Promote, so a call site can
        /// switch between the two without changing how it builds its arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);
        /// <summary>
        /// The Boolean val crosses as a VARIANT_BOOL, so true arrives on the native side as -1 and
        /// false as 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Check([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Boolean val);
        /// <summary>
        /// vtVal is marshaled as a VARIANT built from the boxed value. For example, an int becomes
        /// VT_I4, a double VT_R8, a string VT_BSTR and null VT_EMPTY. The boxed CLR type therefore
        /// decides the variant type the native side receives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 column, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object vtVal);
        /// <summary>
        /// AddSelectedActiveRow and RemoveSelectedActiveRow each take one Int32 row by value, with
        /// no range check before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([System.Runtime.InteropServices.In] System.Int32 row);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([System.Runtime.InteropServices.In] System.Int32 row);
        /// <summary>
        /// Both collections go across as IAnsIntColl interface pointers in one call. Passing null
        /// sends a null interface pointer, and how that is handled is decided by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        /// <summary>
        /// FilterFromGraphicsSelection is a read-write flag marshaled as VARIANT_BOOL in both
        /// directions.
        /// </summary>
        public virtual extern System.Boolean FilterFromGraphicsSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// VisibleGlobalIndices has only a setter, so C# code cannot read it back. Keep a managed
        /// reference to the last collection assigned if it is needed again.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        /// <summary>
        /// SignalRefreshed takes no arguments and returns nothing, so its only observable outcome
        /// from managed code is an exception if the native call fails.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();
        /// <summary>
        /// Sort takes both the column and the sort kind as plain Int32 values with no enum, so the
        /// accepted sortType values are defined only by the native object. SortNext takes just the
        /// column.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([System.Runtime.InteropServices.In] System.Int32 iColumn, [System.Runtime.InteropServices.In] System.Int32 sortType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([System.Runtime.InteropServices.In] System.Int32 iColumn);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([System.Runtime.InteropServices.In] System.Int32 iIndex);
        /// <summary>
        /// Name opens the members shared with the group class, which reuses dispatch IDs 1 to 7 and
        /// 10002 to 10006. The getter and setter here share DispId 1 because IDispatch tells
        /// property get from put by invoke kind.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.String Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 ID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)] get; }
        /// <summary>
        /// Class is a valid C# member name because only the lowercase class is a keyword. It is
        /// read-only and returns an Int32.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 Class { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)] get; }
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object. Casting one to an
        /// interface performs QueryInterface and throws InvalidCastException if that interface is
        /// not supported; dynamic can be used for late binding instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern System.Object Parent { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern System.Object Children { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// The enum crosses as its underlying integer. A native value with no matching eObjectState
        /// member therefore still arrives as a numeric enum value rather than failing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(7)] get; }
        /// <summary>
        /// get_Tag and set_Tag are the accessor pair of the indexed property Tag and share DispId
        /// 10006. The index is UInt32, so a loop counting down from TagCount - 1 with no tags wraps
        /// to 4294967295 instead of going negative.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_Tag([System.Runtime.InteropServices.In] System.UInt32 index);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text as a BSTR, and a null string is
        /// sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern System.Boolean get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern System.UInt32 TagCount { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(10002)] get; }
        /// <summary>
        /// Images, Comments and Figures, and the AddImage, AddComment and AddFigure calls, use
        /// dispatch IDs 30001 to 30006 here. The group class uses 9 to 14 for the same names, so a
        /// dispatch ID cached from one class must not be used on the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30005)]
        public virtual extern System.Object Images { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30005)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Each Add call returns an IDispatch result as object, with its own wrapper and COM
        /// reference. Cast it before use, and release it separately if deterministic release
        /// matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddImage();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30001)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddComment();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30002)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddFigure();
        [System.Runtime.InteropServices.DispId(30003)]
        public virtual extern System.Object Comments { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30003)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        [System.Runtime.InteropServices.DispId(30004)]
        public virtual extern System.Object Figures { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30004)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get; }
        /// <summary>
        /// Suppressed is a read-write VARIANT_BOOL flag with DispId 30007; the group class has no
        /// member of this name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30007)]
        public virtual extern System.Boolean Suppressed { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(30007)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(30007)][param: System.Runtime.InteropServices.In] set; }
        /// <summary>
        /// LoadType has only a getter. Its enum type is the same one that the group class takes as
        /// the argument of AddLoadCollection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSImportedLoadCollectionType LoadType { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(11)] get; }
        /// <summary>
        /// BCTypes is read-only and returned as an IAnsUINTColl interface. AddBC and RemoveBC take
        /// UInt32 values by value; they have no In attribute, which does not change how a value
        /// type is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl BCTypes { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(12)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern void AddBC(System.UInt32 bcType);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern void RemoveBC(System.UInt32 bcType);
        /// <summary>
        /// ConvectionMethod, ConvectionMatrix and NodalLoadMethod are read-write enum properties
        /// marshaled as their underlying integers. Each uses one dispatch ID, 16, 17 or 18, for
        /// both its getter and its setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.LoadAppliedByType ConvectionMethod { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [param: System.Runtime.InteropServices.In]
            set; }
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DiagOrCons ConvectionMatrix { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [param: System.Runtime.InteropServices.In]
            set; }
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSImportedNodalLoadMethod NodalLoadMethod { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [param: System.Runtime.InteropServices.In]
            set; }
    }
}
