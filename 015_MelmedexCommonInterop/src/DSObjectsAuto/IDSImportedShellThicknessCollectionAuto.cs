/*
 * Declares a dual COM interface through which managed code reaches a native collection of imported
 * shell thickness data presented as a worksheet of rows and columns. It joins the base interfaces'
 * worksheet members (visible and selected rows, sorting, promoting or creating from rows) with
 * object members (name, tags, comments, figures, images, suppression). Every member is
 * InternalCall, so each call goes through the COM object rather than a managed body. Members
 * marked `new` repeat a same-named base member so that this interface's own vtable lists every
 * entry in the native order.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Melmedex.Common.Interop;
  using Melmedex.Common.Interop.AnsCoreObjects;
  using Melmedex.Common.Interop.DSObjectTypes;

  /// <summary>
  /// The Guid is the interface ID that the runtime passes to QueryInterface when a COM object is
  /// cast to this type. For a ComImport interface the vtable slots follow the order of declaration
  /// here, so adding, removing or reordering members shifts every later slot and sends calls to the
  /// wrong native methods.
  /// </summary>
  [ComImport]
  [Guid("445C74E8-304B-4C05-9D25-D374DCB5D4DA")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDSImportedShellThicknessCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
  {
    /// <summary>
    /// The DispId fixes the dispatch ID that late-bound IDispatch callers use; the getter repeats
    /// the same ID.
    /// </summary>
    [DispId(20000)]
    int NumberOfColumns
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(20000)]
      get;
    }

    /// <summary>
    /// Written as a get_ method because C# interfaces cannot declare a property with a parameter;
    /// the returned BSTR is converted to a managed string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string get_ColumnTitle([In] int iCol);

    [DispId(20001)]
    new int NumberOfRows
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(20001)]
      get;
    }

    [DispId(20002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDSWorksheetRowDataAuto get_RowData([In] int iRow);

    /// <summary>
    /// With no DispId given, only the vtable position of this getter is fixed here.
    /// </summary>
    new IAnsBSTRColl PromoteOrCreateOptions
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }

    /// <summary>
    /// For a COM interface a bool parameter or return value marshals as VARIANT_BOOL by default, so
    /// no MarshalAs is needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_PromoteOrCreateOptionInEnvironment([In] [MarshalAs(UnmanagedType.BStr)] string bsOption);

    new int PrimaryPromoteOrCreateOptionIndex
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    new int NumberOfVisibleRows
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    /// <summary>
    /// Takes a row position among visible rows and returns an int index.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VisibleToGlobalIndex([In] int visibleIndex);

    /// <summary>
    /// Both accessors pass the row collection as a COM interface pointer in each direction.
    /// </summary>
    new IAnsIntColl VisibleActiveRows
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    new IAnsIntColl SelectedActiveRows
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
    /// Promote and Create share one signature: a collection of row indices, then item and parent
    /// integers, returning a collection of IDispatch objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IAnsIDispColl Promote([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IAnsIDispColl Create([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int item, [In] int parent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void Check([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] bool val);

    /// <summary>
    /// vtVal is marshaled as a VARIANT, so any value that converts to a VARIANT can be passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetColumnValue([In] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In] int column, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void AddSelectedActiveRow([In] int row);

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void RemoveSelectedActiveRow([In] int row);

    /// <summary>
    /// Takes two row collections in one call, one for rows to select and one for rows to unselect.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);

    new bool FilterFromGraphicsSelection
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      set;
    }

    /// <summary>
    /// Only a setter is declared, so managed code can write this value but not read it back through
    /// this interface.
    /// </summary>
    new IAnsIntColl VisibleGlobalIndices
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [param: In]
      [param: MarshalAs(UnmanagedType.Interface)]
      set;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void SignalRefreshed();

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void Sort([In] int iColumn, [In] int sortType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void SortNext([In] int iColumn);

    [MethodImpl(MethodImplOptions.InternalCall)]
    new void SetRefIdForSubDataDisplay([In] int iIndex);

    /// <summary>
    /// The object members start at low dispatch IDs (1 to 7), apart from the worksheet members in
    /// the 20000 range.
    /// </summary>
    [DispId(1)]
    new string Name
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
    /// Returned as IDispatch, so callers get a plain object and must cast it or bind late.
    /// </summary>
    [DispId(4)]
    new object Parent
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(4)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(5)]
    new object Children
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(5)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(7)]
    new eObjectState State
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(7)]
      get;
    }

    /// <summary>
    /// get_Tag and set_Tag share dispatch ID 10006; a late-bound caller picks the getter or setter
    /// by invoke kind, as for one indexed property.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// TagCount is unsigned, matching the uint index taken by get_Tag and set_Tag.
    /// </summary>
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
      [DispId(30005)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// AddImage, AddComment and AddFigure each return the new item as IDispatch, with dispatch IDs
    /// next to the Images, Comments and Figures getters.
    /// </summary>
    [DispId(30006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddImage();

    [DispId(30001)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object AddComment();

    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(30002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    object AddFigure();

    [DispId(30003)]
    new object Comments
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(30003)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    [DispId(30004)]
    new object Figures
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(30004)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }

    /// <summary>
    /// Suppressed has both accessors under dispatch ID 30007, the last vtable entry of this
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
}
