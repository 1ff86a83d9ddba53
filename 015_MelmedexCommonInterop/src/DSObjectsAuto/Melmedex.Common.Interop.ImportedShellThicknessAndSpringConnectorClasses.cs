/*
 * Declares two COM-imported classes in which every member is an extern InternalCall stub, so the
 * runtime passes each call to the underlying COM object and no managed code runs. The first class
 * is a worksheet-style collection. It offers column and row counts, row lookup, visible and
 * selected row sets, promote and create operations that take row-index collections, and name, tag,
 * comment and figure members. The second class is one worksheet row, with per-column values, check
 * state and matrix-cell access. The collection's get_RowData returns IDSWorksheetRowDataAuto, the
 * row interface that the second class implements. CS1591 is silenced because none of these public
 * members has XML documentation.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes `new _DSImportedShellThicknessCollectionAutoClass()` create
    /// the COM object registered under that class id, and FCanCreate marks the class as creatable.
    /// If no class is registered under the id, construction throws a COMException.
    /// ClassInterfaceType.None means no extra class interface is generated, so consumers work
    /// through the three listed interfaces. For these stubs, a failing HRESULT from the COM object
    /// surfaces as a managed exception, not as a return code.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("6645FD69-5DD1-463B-B6FF-25937006A67F")]
    public class _DSImportedShellThicknessCollectionAutoClass : IDSImportedShellThicknessCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// DispId 20000 is the identifier that IDispatch clients use to reach this property by late
        /// binding. The getter carries the same id so that the accessor and the property resolve to
        /// one dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20000)]
        public virtual extern int NumberOfColumns
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20000)]
            get;
        }

        /// <summary>
        /// This is an indexed COM property, exposed as a get_ method because C# cannot declare a
        /// named property that takes an argument. The native BSTR is marshaled into a managed
        /// string. An iCol outside the range the COM object accepts comes back as an exception, not
        /// an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This is the row count of the whole collection, which is separate from
        /// NumberOfVisibleRows further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20001)]
        public virtual extern int NumberOfRows
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(20001)]
            get;
        }

        /// <summary>
        /// The row comes back as an interface pointer wrapped in a runtime callable wrapper. Its
        /// COM reference is released when the wrapper is collected, or earlier if the caller
        /// releases it explicitly with Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20002)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([System.Runtime.InteropServices.In] int iRow);

        /// <summary>
        /// This returns a collection of option strings as an interface pointer. No DispId attribute
        /// appears on it here, unlike NumberOfColumns and NumberOfRows above.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// bsOption is sent as a BSTR. The bool result uses the COM default marshaling,
        /// VARIANT_BOOL, where any nonzero native value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// This is a plain int index read from the COM object. Its range is decided on the native
        /// side, so check it against the option collection above before using it as a position.
        /// </summary>
        public virtual extern int PrimaryPromoteOrCreateOptionIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This count bounds the visibleIndex argument of get_VisibleToGlobalIndex, as opposed to
        /// NumberOfRows, which covers every row.
        /// </summary>
        public virtual extern int NumberOfVisibleRows
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This converts a position counted among visible rows into the row's index in the whole
        /// collection. The result is the kind of index that get_RowData and the piRows collections
        /// take. For example, loop visibleIndex up to NumberOfVisibleRows and pass each result on
        /// to get_RowData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([System.Runtime.InteropServices.In] int visibleIndex);

        /// <summary>
        /// Both accessors pass an IAnsIntColl interface pointer. [In] on the setter means the
        /// marshaler only sends the collection and brings nothing back into the caller's argument.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The setter hands a whole index collection to the COM object in one call. Any change
            // the object makes to its own row state becomes visible only through later reads of
            // the getter.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// This is the whole-set form of the selection. AddSelectedActiveRow and
        /// RemoveSelectedActiveRow below change one row index per call, and
        /// UpdateSelectedActiveRows passes two sets in one call.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Promote and Create have identical signatures: a collection of row indices plus the item
        /// and parent integers, returning an IAnsIDispColl of IDispatch objects. The row classes'
        /// get_CanPromoteOrCreate takes the same item and parent pair, so that check can be made
        /// per row before calling either method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

        /// <summary>
        /// Create takes the same three arguments as Promote and also returns its objects in an
        /// IAnsIDispColl. Elements read from that collection are late-bound and need dynamic or a
        /// cast to a known interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

        /// <summary>
        /// Check takes a row-index collection and a single bool that is marshaled as VARIANT_BOOL.
        /// This is the multi-row counterpart, in shape, of a row object's IsChecked setter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Check([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] bool val);

        /// <summary>
        /// vtVal is marshaled as a VARIANT because UnmanagedType.Struct is applied to an object
        /// parameter. A boxed int becomes VT_I4, a double VT_R8, a string VT_BSTR and null
        /// VT_EMPTY, so the managed type picked for the value decides which variant type the COM
        /// object sees.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] int column, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// The row is passed as a plain int by value, and nothing comes back.
        /// RemoveSelectedActiveRow below mirrors this signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([System.Runtime.InteropServices.In] int row);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([System.Runtime.InteropServices.In] int row);

        /// <summary>
        /// These parameters have no [In] attribute, yet interface pointers passed by value still
        /// marshal inward only, so the call behaves like the [In] ones elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        /// <summary>
        /// This is a read/write bool marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        public virtual extern bool FilterFromGraphicsSelection
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Only a setter is declared, so this class gives no way to read the index collection back
        /// once it is assigned.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The call takes no arguments and returns nothing. Its only effect is whatever the COM
        /// object does when notified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();

        /// <summary>
        /// sortType is a plain int. The values that are accepted, and what happens on any other
        /// value, are decided by the COM object, not by this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([System.Runtime.InteropServices.In] int iColumn, [System.Runtime.InteropServices.In] int sortType);

        /// <summary>
        /// SortNext takes only the column. Any sort order it picks depends on state kept inside the
        /// COM object between calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([System.Runtime.InteropServices.In] int iColumn);

        /// <summary>
        /// iIndex is passed by value as an int, and the call returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([System.Runtime.InteropServices.In] int iIndex);

        /// <summary>
        /// DispIds 1 to 7 here (Name, ID, Class, Parent, Children, State) form the general object
        /// block of the dispatch interface. Name is the only one of them that is writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the new name as a BSTR. A null string is marshaled as a null BSTR,
            // which the COM object then handles on its own terms.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID is read-only and comes back as a 32-bit int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Class is a read-only int that the COM object reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// The parent comes back as a raw IDispatch pointer typed as object. Casting it to a known
        /// interface does a QueryInterface and throws InvalidCastException if that interface is not
        /// supported. Using dynamic instead resolves members by name at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children is returned the same way as Parent: an IDispatch typed as object, to be cast or
        /// used through dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so a native value with no named
        /// member still arrives as a valid but unnamed eObjectState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the getter and setter halves of
        /// one indexed COM property. The index is a uint, matching TagCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// newVal is sent as a BSTR at the given uint index. It is the write half of the same
        /// dispatch member as get_Tag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag (10003), RemoveTag (10004), get_IsTagInUse (10005) and TagCount (10002) sit in
        /// one numbered block with the Tag property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// tagToRemove is sent by value as a BSTR, so the tag is named by its text, not by its
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// This takes a tag string and returns a VARIANT_BOOL-marshaled bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// TagCount and get_Tag's index are both uint. A loop such as `for (uint i = 0; i &lt;
        /// TagCount; i++)` therefore needs no signed/unsigned casts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }

        /// <summary>
        /// DispIds 30001 to 30007 group the image, comment, figure and Suppressed members. Each Add
        /// method returns the newly made object as IDispatch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30005)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30005)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This returns an IDispatch typed as object, to be cast to a known interface or used
        /// through dynamic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// AddComment has the same shape as AddImage: no arguments and a late-bound IDispatch
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30001)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// AddFigure returns its object in the same late-bound way as AddImage and AddComment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30002)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// The comment list is typed only as object over IDispatch, so its members are reachable
        /// only by late binding or a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30003)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30003)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Figures is exposed the same way as Comments: read-only and late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30004)]
        public virtual extern object Figures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30004)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This is a read/write bool whose getter and setter both carry DispId 30007.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30007)]
        public virtual extern bool Suppressed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30007)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(30007)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// This ComImport class is created through its own Guid, exactly as the collection class above.
    /// It implements the row interface that get_RowData returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("A8FB57DE-F0BF-463F-AC2F-F5674BE7EAB5")]
    public class _DSImportedSpringConnectorClass : IDSImportedSpringConnectorWorksheetRowDataAuto, IDSWorksheetRowDataAuto
    {
        /// <summary>
        /// The public members from here serve calls made through the class reference. The explicit
        /// IDSWorksheetRowDataAuto implementations further down serve calls made through that
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DataAsString([System.Runtime.InteropServices.In] int iColumn);

        /// <summary>
        /// item and parent are the same pair of integers that the collection's Promote and Create
        /// take, so this is a per-row check with the same arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_CanPromoteOrCreate([System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

        /// <summary>
        /// This returns an IDispatch for the given item, to be cast or used through dynamic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object get_Promoted([System.Runtime.InteropServices.In] int item);

        /// <summary>
        /// This is a read/write bool, marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        public virtual extern bool IsChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This returns a per-column uint type code. The meaning of the values is defined by the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_Type([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This takes a column index and returns a VARIANT_BOOL-marshaled bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsValid([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This returns a BSTR collection for a column as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl get_EditColumnStrings([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This takes a column plus an option string and returns a uint code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_EditColumnStringType([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// This takes a column and an index and returns a VARIANT, which unmarshals into whatever
        /// boxed managed type matches its variant type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_EditColumnValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// GetValue and SetValue exchange column values as VARIANTs. A value read with GetValue can
        /// be passed straight back to SetValue without conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GetValue([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// vtVal goes through the same VARIANT marshaling as SetColumnValue on the collection, so
        /// the managed type of the boxed value decides the variant type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Color is a read-only int. How it is encoded is decided by the COM object.
        /// </summary>
        public virtual extern int Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// NumberOfSubsets is a read-only int count.
        /// </summary>
        public virtual extern int NumberOfSubsets
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This returns an int collection as an interface pointer.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl AffectedProtos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// envId is a uint, unlike the int indices elsewhere in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsCheckedForEnvironment([System.Runtime.InteropServices.In] uint envId);

        /// <summary>
        /// ID is a read-only int. The explicit interface version below is a separate member with
        /// the same shape.
        /// </summary>
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Row is a read-only int, exposed again below through the explicit interface
        /// implementation.
        /// </summary>
        public virtual extern int Row
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enum crosses the boundary as its underlying integer.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSImportedConnectorCategory Category
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The matrix members all take iMatrixType first. get_HasMatrixData takes only that type,
        /// so a caller can test for data before reading or selecting cells of that type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_MatrixEntry([System.Runtime.InteropServices.In] int iMatrixType, [System.Runtime.InteropServices.In] int iRow, [System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This uses the same iMatrixType, rowId and colId triple as get_MatrixEntry, which
        /// addresses one cell of one matrix.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsCellNonlinear([System.Runtime.InteropServices.In] int iMatrixType, [System.Runtime.InteropServices.In] int rowId, [System.Runtime.InteropServices.In] int colId);

        /// <summary>
        /// This takes the same cell triple and returns a VARIANT_BOOL-marshaled bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsCellValid([System.Runtime.InteropServices.In] int iMatrixType, [System.Runtime.InteropServices.In] int rowId, [System.Runtime.InteropServices.In] int colId);

        /// <summary>
        /// This returns nothing and sends the cell triple to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CellSelected([System.Runtime.InteropServices.In] int iMatrixType, [System.Runtime.InteropServices.In] int rowId, [System.Runtime.InteropServices.In] int colId);

        /// <summary>
        /// This answers per matrix type, not per cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasMatrixData([System.Runtime.InteropServices.In] int iMatrixType);

        /// <summary>
        /// Explicit interface implementations: when the object is held as IDSWorksheetRowDataAuto,
        /// calls bind here, not to the public members above. Both paths reach the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        extern string IDSWorksheetRowDataAuto.get_DataAsString([System.Runtime.InteropServices.In] int iColumn);

        /// <summary>
        /// This has the same item and parent pair as the public get_CanPromoteOrCreate, reachable
        /// only through an IDSWorksheetRowDataAuto reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IDSWorksheetRowDataAuto.get_CanPromoteOrCreate([System.Runtime.InteropServices.In] int item, [System.Runtime.InteropServices.In] int parent);

        /// <summary>
        /// This returns a late-bound IDispatch for the item, just as the public get_Promoted does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        extern object IDSWorksheetRowDataAuto.get_Promoted([System.Runtime.InteropServices.In] int item);

        /// <summary>
        /// An explicit property implementation needs both accessors declared here for the interface
        /// property to stay readable and writable.
        /// </summary>
        extern bool IDSWorksheetRowDataAuto.IsChecked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This explicit version is reached only through an IDSWorksheetRowDataAuto reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern uint IDSWorksheetRowDataAuto.get_Type([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This takes the same per-column arguments and gives the same VARIANT_BOOL-marshaled
        /// result as the public get_IsValid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IDSWorksheetRowDataAuto.get_IsValid([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This returns the same interface-pointer collection as the public member, here bound
        /// through the interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl IDSWorksheetRowDataAuto.get_EditColumnStrings([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// This has the same column plus BSTR option arguments as the public member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern uint IDSWorksheetRowDataAuto.get_EditColumnStringType([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// The VARIANT result unmarshals to a boxed managed value, as it does in the public
        /// version.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object IDSWorksheetRowDataAuto.get_EditColumnValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// GetValue and SetValue are bound through the interface here and use the same VARIANT
        /// marshaling as the public pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        extern object IDSWorksheetRowDataAuto.GetValue([System.Runtime.InteropServices.In] int iCol);

        /// <summary>
        /// vtVal is marshaled as a VARIANT, exactly as in the public SetValue.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IDSWorksheetRowDataAuto.SetValue([System.Runtime.InteropServices.In] int iCol, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Color is a read-only int, reached through the interface.
        /// </summary>
        extern int IDSWorksheetRowDataAuto.Color
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// NumberOfSubsets is read-only and reached through the interface.
        /// </summary>
        extern int IDSWorksheetRowDataAuto.NumberOfSubsets
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This returns an interface pointer that is wrapped in a runtime callable wrapper on
        /// arrival.
        /// </summary>
        extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl IDSWorksheetRowDataAuto.AffectedProtos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// envId stays a uint on this interface path as well.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool IDSWorksheetRowDataAuto.GetIsCheckedForEnvironment([System.Runtime.InteropServices.In] uint envId);

        /// <summary>
        /// ID is reached through the interface reference, not the class.
        /// </summary>
        extern int IDSWorksheetRowDataAuto.ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Row is read-only and explicitly bound to IDSWorksheetRowDataAuto.
        /// </summary>
        extern int IDSWorksheetRowDataAuto.Row
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore CS1591
