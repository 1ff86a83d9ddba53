/*
 * Declares two dual COM interfaces through which managed code calls native objects. One is a table
 * of imported stress data with columns, rows, visible and selected row sets, sorting and promote
 * or create commands; the other is an initial-condition group with parameters, annotations and
 * tags. Neither interface has a managed implementation: the runtime forwards each call to the
 * native object, either through its vtable or, for late-bound callers, through IDispatch using the
 * DispId values. Sets of rows go in and out as IAnsIntColl collections, so callers build one
 * before calling Promote, Create, Check or SetColumnValue.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Security;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// Imported Stress Bulk object.
    /// </summary>
    [ComImport()]
    [Guid("4467fd47-779b-4acd-bc40-c12b81d451fb")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedStressCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {

#region Commands
        
        /// <summary>
        /// Because this is a ComImport dual interface, the order of the members here fixes their
        /// vtable slots, and the listed base interfaces add no slots to it. Inserting, removing or
        /// reordering a declaration shifts every later slot, and early-bound calls then reach the
        /// wrong native method. DispId 20000 is the ID that late-bound IDispatch callers use for
        /// this property.
        /// </summary>
        [DispId(20000)]
        int NumberOfColumns { [DispId(20000)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Declared as a method that takes a column index rather than as an indexer; the title
        /// comes back as a COM BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In()] int iCol);
        [DispId(20001)]
        int NumberOfRows { [DispId(20001)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// No bounds check happens on the managed side: iRow is passed straight to the native
        /// object.
        /// </summary>
        [DispId(20002)]
        IDSWorksheetRowDataAuto get_RowData([In()] int iRow);
        IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_PromoteOrCreateOptionInEnvironment([In()] [MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        /// <summary>
        /// The argument and result are plain ints passed by value, so converting a single index
        /// needs no collection. VisibleActiveRows and VisibleGlobalIndices exchange whole
        /// IAnsIntColl collections instead.
        /// </summary>
        int get_VisibleToGlobalIndex([In()] int visibleIndex);
        IAnsIntColl VisibleActiveRows { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In()] [param: MarshalAs(UnmanagedType.Interface)] set; }
        IAnsIntColl SelectedActiveRows { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In()] [param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Promote and Create share one signature: a collection of row indices plus two ints. Each
        /// returns an IAnsIDispColl of IDispatch objects, which callers must query or cast to a
        /// concrete interface before early-bound use.
        /// </summary>
        IAnsIDispColl Promote([In()][MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In()] int item, [In()] int parent);
        IAnsIDispColl Create([In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In()] int item, [In()] int parent);
        /// <summary>
        /// val is marshaled as VARIANT_BOOL, so true crosses as -1 and false as 0, the values COM
        /// automation clients expect.
        /// </summary>
        void Check([In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In()] [MarshalAs(UnmanagedType.VariantBool)] bool val);
        /// <summary>
        /// vtVal is marshaled as a VARIANT, so any value the marshaler can convert to one, such as
        /// an int, double or string, can be passed.
        /// </summary>
        void SetColumnValue([In()] [MarshalAs(UnmanagedType.Interface)] IAnsIntColl piRows, [In()] int column, [In()] [MarshalAs(UnmanagedType.Struct)] object vtVal);
        /// <summary>
        /// AddSelectedActiveRow and RemoveSelectedActiveRow change one row per COM call.
        /// UpdateSelectedActiveRows passes two collections in a single call, which saves a round
        /// trip per row when many rows change.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddSelectedActiveRow([In()] int row);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveSelectedActiveRow([In()] int row);
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAs(UnmanagedType.VariantBool)] set; }
        /// <summary>
        /// Set-only property: with no getter declared, the value cannot be read back through this
        /// interface.
        /// </summary>
        IAnsIntColl VisibleGlobalIndices { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAs(UnmanagedType.Interface)] set; }
        void SignalRefreshed();
        /// <summary>
        /// sortType is a plain int with no managed enum, so the native object defines which values
        /// it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Sort([In()] int iColumn, [In()] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SortNext([In()] int iColumn);
        void SetRefIdForSubDataDisplay([In()] int iIndex);

#endregion
        
#region Standard IAnsObjectsCollection interface
        /// <summary>
        /// This block uses DispIds 1 to 5 and 7 but not 6, which the initial-condition group below
        /// assigns to Parameters.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [DispId(2)] get; }
        [DispId(3)]
        int Class { [DispId(3)] get; }
        /// <summary>
        /// Parent and Children come back as IDispatch pointers typed as object, so callers either
        /// use late binding or cast them to a known interface.
        /// </summary>
        [DispId(4)]
        object Parent { [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        eObjectState State { [DispId(7)] get; }
#endregion

#region IAnsTaggable interface
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, which makes them the read and write halves of
        /// one indexed property for IDispatch callers. Early-bound callers instead call them as two
        /// separate methods with the uint index. These strings have no MarshalAs, so they take the
        /// default for COM interface strings, a BSTR.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Tag([In()] uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In()] uint index, [In()] string newVal);
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([In()] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([In()] string tagToRemove);
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([In()] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [DispId(10002)] get; }
#endregion
        
#region IAnsAnnotatable interface
        /// <summary>
        /// Annotation DispIds here run from 30001 to 30007, while the second interface uses 20 to
        /// 25 for the same names. A late-bound caller must therefore use the IDs of the interface
        /// it actually holds rather than reuse them across interfaces.
        /// </summary>
        [DispId(30005)]
        object Images { [DispId(30005)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(30001)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(30002)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(30003)]
        object Comments { [DispId(30003)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30004)]
        object Figures { [DispId(30004)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(30007)]
        bool Suppressed { [DispId(30007)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(30007)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAs(UnmanagedType.VariantBool)] set; }

#endregion
    }
    /// <summary>
    /// IDSInitialConditionGroupAuto Interface.
    /// </summary>
    [ComImport()]
    [Guid("1691cf6d-d94e-4186-bf48-6b2e9fdbd59f")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSInitialConditionGroupAuto
    {

#region Standard IAnsObjectsCollection interface
        /// <summary>
        /// This interface lists no base interfaces, so every slot it exposes is declared below, in
        /// vtable order starting with Name. Moving a region reorders those slots just as it would
        /// in the interface above.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(2)]
        int ID { [DispId(2)] get; }
        [DispId(3)]
        int Class { [DispId(3)] get; }
        [DispId(4)]
        object Parent { [DispId(4)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [DispId(5)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        eObjectState State { [DispId(7)] get; }
#endregion

#region IDSObjectAuto interface
        /// <summary>
        /// Parameters and ParameterSet both return IDispatch objects, and their DispIds 6 and 8
        /// fill the gaps left by the standard block.
        /// </summary>
        [DispId(6)]
        object Parameters { [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(8)]
        object ParameterSet { [DispId(8)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
#endregion
        
#region IAnsAnnotatable interface
        /// <summary>
        /// On this interface the getters take the even DispIds 20, 22 and 24, and the matching Add
        /// methods take the odd ones 21, 23 and 25.
        /// </summary>
        [DispId(20)]
        object Comments { [DispId(20)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(22)]
        object Figures { [DispId(22)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(24)]
        object Images { [DispId(24)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
#endregion

#region IAnsTaggable interface
        /// <summary>
        /// This tag block repeats the first interface's DispIds 10002 to 10006 exactly, so
        /// late-bound tag code works unchanged against either interface.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_Tag([In()] uint index);
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Tag([In()] uint index, [In()] string newVal);
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddTag([In()] string newVal);
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveTag([In()] string tagToRemove);
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_IsTagInUse([In()] string tagToCheck);
        [DispId(10002)]
        uint TagCount { [DispId(10002)] get; }
#endregion
    }
}
