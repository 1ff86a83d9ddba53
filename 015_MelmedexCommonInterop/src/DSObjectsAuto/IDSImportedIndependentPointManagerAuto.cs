/*
 * Declares a managed view of a COM dual interface, identified by its GUID, through which .NET code
 * calls into a native object that exposes rows and columns and acts on groups of rows. Every
 * member is InternalCall, so each call goes straight to the native implementation through the
 * runtime's COM binding, with no managed body behind it. Many methods take an IAnsIntColl of row
 * indices and act on the whole group in one call. The runtime builds the vtable from the members
 * in the order they are declared here, so inserting, removing or reordering a member shifts every
 * later slot.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsDual lets the native object be reached both through vtable calls and through
    /// IDispatch, where the DispId attributes name each member; the GUID must match the interface
    /// identifier the native object answers to in QueryInterface.
    /// </summary>
    [ComImport, Guid("be302cfe-621c-4d05-9609-26461bc277ac"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedIndependentPointManagerAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        /// <summary>
        /// NumberOfColumns and NumberOfRows are read-only counts, and get_ColumnTitle and
        /// get_RowData take an int index; nothing here fixes whether indices start at zero or one,
        /// so callers follow the native object's convention.
        /// </summary>
        [DispId(0x4e20)]
        int NumberOfColumns { [DispId(0x4e20), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// C# cannot declare a property that takes a parameter, so an indexed COM property getter
        /// appears as a plain get_ method in that slot; the BSTR result is converted by the
        /// marshaler into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In] int iCol);
        [DispId(0x4e21)]
        int NumberOfRows { [DispId(0x4e21), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x4e22)][return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In] int iRow);
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);
        int PrimaryPromoteOrCreateOptionIndex { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        int NumberOfVisibleRows { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In] int visibleIndex);
        /// <summary>
        /// These two properties each declare a getter and a setter, so each takes two consecutive
        /// vtable entries in getter-then-setter order.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Promote and Create share one signature, a row collection plus two ints returning a
        /// collection of IDispatch objects, so swapping their declaration order would still compile
        /// but call the other native slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);
        /// <summary>
        /// vtVal is marshalled as a VARIANT because of UnmanagedType.Struct on object, so any value
        /// the marshaler can turn into a VARIANT, such as an int, double or string, can be passed
        /// with the row collection and column index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In] int row);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In] int row);
        /// <summary>
        /// These parameters carry no In attribute, but by-value interface parameters are passed
        /// inward by default, so they behave like the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        bool FilterFromGraphicsSelection { [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Write-only: only a setter is declared, so managed code can replace these indices but
        /// cannot read them back through this interface.
        /// </summary>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In] int iColumn, [In] int sortType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In] int iColumn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In] int iIndex);
        /// <summary>
        /// The getter and setter of Name share DispId 1, as the get and put of one IDispatch
        /// property do.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(2)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        [DispId(3)]
        int Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(5)]
        object Children { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }
        /// <summary>
        /// get_Tag and set_Tag are the two halves of one indexed property, hence the shared DispId
        /// 0x2716; the index is unsigned, matching the uint type of TagCount.
        /// </summary>
        [DispId(0x2716), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2716)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2713)]
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2714)]
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2715)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(0x2712)]
        uint TagCount { [DispId(0x2712), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x7535)]
        object Images { [DispId(0x7535), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7536)][return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        [DispId(0x7531), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7532)][return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        [DispId(0x7533)]
        object Comments { [DispId(0x7533), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(0x7534)]
        object Figures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7534)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Suppressed is read-write; with no MarshalAs on it, this bool, like the others in this
        /// interface, crosses as a COM VARIANT_BOOL, the default for bool in COM interop.
        /// </summary>
        [DispId(0x7537)]
        bool Suppressed { [DispId(0x7537), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7537)] set; }
    }
}
