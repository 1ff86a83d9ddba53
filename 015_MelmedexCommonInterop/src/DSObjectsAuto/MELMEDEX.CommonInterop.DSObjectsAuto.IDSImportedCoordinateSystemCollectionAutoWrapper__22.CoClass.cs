/*
 * Gives managed code a COM class it can create, backed by one native object that answers for three
 * interfaces. The members cover a column-and-row grid, row-set calls that take IAnsIntColl row
 * collections, and per-object name, tags, parent, children and annotation lists. Every member is
 * an extern with an empty managed body, so each call crosses into the COM object. Strings travel
 * as BSTR, collections as interface pointers, and loose values as VARIANT or IDispatch. No managed
 * state is kept and the class enforces no call order. Per-row access goes through get_RowData,
 * whose IDSWorksheetRowDataAuto result is the interface the cross-section alignment class below
 * implements.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport with this Guid makes `new _DSImportedCoordinateSystemCollectionAutoClass()` ask
    /// COM to create the object registered under that class identifier. FCanCreate marks the class
    /// as creatable. ClassInterfaceType.None means no class interface is built, so callers reach
    /// the members only through the three listed interfaces. If the class is not registered on the
    /// machine, construction throws a COMException rather than returning null.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("ce63eecb-c46d-4882-b002-8ffd30320864")]
    public class _DSImportedCoordinateSystemCollectionAutoClass : IDSImportedCoordinateSystemCollectionAuto, IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// The DispId is used only when the object is called late-bound through IDispatch. Typed
        /// calls through the interface go by vtable slot, so changing this number affects script
        /// and dynamic callers, not early-bound C# callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20000)]
        public virtual extern int NumberOfColumns
        {
            // No member in this class uses PreserveSig, so a failing HRESULT from this getter, or
            // from any other member here, surfaces as a COMException or a mapped .NET exception
            // instead of a return code.
            [global::System.Runtime.InteropServices.DispId(20000)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// iCol is handed to the COM object as a plain 32-bit int, and no range check happens on
        /// the managed side. The returned BSTR is copied into a new managed string and then freed
        /// by the marshaller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnTitle([global::System.Runtime.InteropServices.In()] int iCol);
        
        /// <summary>
        /// NumberOfRows and NumberOfColumns are read from the COM object on every access rather
        /// than cached. A loop that rereads them each pass sees any change the COM side makes
        /// between calls, while a loop that stores the count once does not.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20001)]
        public virtual extern int NumberOfRows
        {
            [global::System.Runtime.InteropServices.DispId(20001)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The row comes back as an IDSWorksheetRowDataAuto interface pointer wrapped in a runtime
        /// callable wrapper. Its GetValue, SetValue and get_DataAsString members are the row-level
        /// calls declared by the cross-section alignment class in this document.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(20002)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([global::System.Runtime.InteropServices.In()] int iRow);
        
        /// <summary>
        /// The option strings come back as an IAnsBSTRColl interface pointer, not a managed array.
        /// They are read through that collection's own members, each read being another COM call.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// bsOption goes over as a BSTR, and a null string is sent as a null BSTR. The bool result
        /// uses the default COM boolean marshalling, VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_PromoteOrCreateOptionInEnvironment([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsOption);
        
        /// <summary>
        /// There is no setter, so this index cannot be assigned from managed code. It is a signed
        /// int, so nothing on this side rules out negative values.
        /// </summary>
        public virtual extern int PrimaryPromoteOrCreateOptionIndex
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// NumberOfVisibleRows and get_VisibleToGlobalIndex take and return plain ints. Nothing on
        /// the managed side ties visibleIndex to NumberOfVisibleRows, so any bound on it is kept
        /// only if the COM object checks it.
        /// </summary>
        public virtual extern int NumberOfVisibleRows
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_VisibleToGlobalIndex([global::System.Runtime.InteropServices.In()] int visibleIndex);
        
        /// <summary>
        /// Both accessors pass the IAnsIntColl as an interface pointer. Assigning therefore hands
        /// the COM object a reference to the caller's collection object, not a copy of its
        /// integers.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// SelectedActiveRows can be replaced whole here, and the class also offers
        /// AddSelectedActiveRow, RemoveSelectedActiveRow and UpdateSelectedActiveRows. None of them
        /// keep a managed copy, so there is no local state to fall out of step with the COM side.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Promote and Create share one signature: a row collection plus two ints, item and parent,
        /// returning an IAnsIDispColl. The same item and parent pair also appears as the arguments
        /// of get_CanPromoteOrCreate on the row class below.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In()] int item, [global::System.Runtime.InteropServices.In()] int parent);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In()] int item, [global::System.Runtime.InteropServices.In()] int parent);
        
        /// <summary>
        /// val is sent as a VARIANT_BOOL. piRows is an IAnsIntColl pointer, as in Promote, Create
        /// and SetColumnValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Check([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In()] bool val);
        
        /// <summary>
        /// MarshalAs Struct turns vtVal into a COM VARIANT, so its managed type picks the variant
        /// type. For example, 5 goes as VT_I4, 2.5 as VT_R8, a string as VT_BSTR and null as
        /// VT_EMPTY. The COM side decides how each is applied to the column.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [global::System.Runtime.InteropServices.In()] int column, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// A loop of AddSelectedActiveRow or RemoveSelectedActiveRow calls makes one COM crossing
        /// per row. UpdateSelectedActiveRows passes two collections in a single call instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([global::System.Runtime.InteropServices.In()] int row);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([global::System.Runtime.InteropServices.In()] int row);
        
        /// <summary>
        /// Unlike the other collection parameters, these two carry no In attribute. Interface
        /// pointers are passed in by default, so they marshal the same way as the others.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        
        /// <summary>
        /// The getter and setter are separate COM calls carrying a VARIANT_BOOL. Setting the value
        /// changes no managed state.
        /// </summary>
        public virtual extern bool FilterFromGraphicsSelection
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This property has no getter, so a value assigned here cannot be read back. Code that
        /// needs it later has to keep its own reference to the collection it passed.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// With no arguments and no result, the only feedback from this call is an exception if the
        /// COM call fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();
        
        /// <summary>
        /// sortType is a raw int with no enum type here, so its accepted values are set by the COM
        /// object. SortNext takes only the column.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([global::System.Runtime.InteropServices.In()] int iColumn, [global::System.Runtime.InteropServices.In()] int sortType);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([global::System.Runtime.InteropServices.In()] int iColumn);
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([global::System.Runtime.InteropServices.In()] int iIndex);
        
        /// <summary>
        /// Name reads and writes a BSTR. Assigning null sends a null BSTR, and a null BSTR read
        /// back becomes a null string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ID, Class and State have getters only. State is marshalled from its underlying integer,
        /// and a C# enum accepts values outside its named members, so an unexpected number arrives
        /// without error.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object. Callers must cast
        /// to an interface or use dynamic to reach their members, and a cast to an interface the
        /// object does not support throws InvalidCastException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which marks them as the get and put halves of
        /// one indexed Tag property. C# cannot declare named indexed properties, so they appear as
        /// two methods taking a uint index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([global::System.Runtime.InteropServices.In()] uint index);
        
        [global::System.Runtime.InteropServices.DispId(10006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([global::System.Runtime.InteropServices.In()] uint index, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse each take the tag text as a BSTR. They use DispIds
        /// 10003 to 10005, next to Tag at 10006 and TagCount at 10002.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10003)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [global::System.Runtime.InteropServices.DispId(10004)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        [global::System.Runtime.InteropServices.DispId(10005)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is a uint like get_Tag's index, so a loop `for (uint i = 0; i &lt; TagCount;
        /// i++)` needs no cast. Because each read is a COM call, hoisting the count out of the loop
        /// saves one crossing per pass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10002)]
        public virtual extern uint TagCount
        {
            [global::System.Runtime.InteropServices.DispId(10002)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Images, Comments and Figures have getters only and return IDispatch objects. AddImage,
        /// AddComment and AddFigure take no arguments, so nothing about the new item is passed in
        /// the call itself.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30005)]
        public virtual extern object Images
        {
            [global::System.Runtime.InteropServices.DispId(30005)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(30006)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        [global::System.Runtime.InteropServices.DispId(30001)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [global::System.Runtime.InteropServices.DispId(30002)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [global::System.Runtime.InteropServices.DispId(30003)]
        public virtual extern object Comments
        {
            [global::System.Runtime.InteropServices.DispId(30003)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispId(30004)]
        public virtual extern object Figures
        {
            [global::System.Runtime.InteropServices.DispId(30004)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Suppressed's getter and setter share DispId 30007 as one property and carry a
        /// VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30007)]
        public virtual extern bool Suppressed
        {
            [global::System.Runtime.InteropServices.DispId(30007)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(30007)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }
    }
}
