using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Dual interface IDSImportedElementOrientationCollectionAuto wrapper
    /// </summary>
    [ComImport, Guid("71a99b01-67d0-4072-9c1b-883489e534a1"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedElementOrientationCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        


        #region IDSWorksheetDataAuto Interface
        /// <summary>
        /// GetProperty 'NumberOfColumns' 
        /// </summary>
        [DispId(20000)]
        new int NumberOfColumns
        {
            // In a ComImport interface, member order fixes the vtable slot of each call, so
            // moving, adding or removing members here shifts every later slot. Keep the order
            // matching the COM definition. The DispId only matters for late-bound IDispatch calls.
            [DispId(20000)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get ColumnTitle function wrapper 
        /// </summary>
        /// <param name="iCol">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string get_ColumnTitle([In] int iCol);
        /// <summary>
        /// GetProperty 'NumberOfRows' 
        /// </summary>
        [DispId(20001)]
        new int NumberOfRows
        {
            // This counts all rows, visible or not. Row indices passed to get_RowData and to the
            // row collections are global indices, while get_VisibleToGlobalIndex takes a visible
            // index.
            [DispId(20001)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get RowData function wrapper 
        /// </summary>
        /// <param name="iRow">[in]</param>
        [DispId(20002)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new IDSWorksheetRowDataAuto get_RowData([In] int iRow);


        #endregion

        #region IDSWorksheetDataAuto Interface
        /// <summary>
        /// GetProperty 'PromoteOrCreateOptions' 
        /// </summary>
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            // This returns a string collection of option names. PrimaryPromoteOrCreateOptionIndex
            // is an index into it, and get_PromoteOrCreateOptionInEnvironment takes one of its
            // names.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Get PromoteOrCreateOptionInEnvironment function wrapper 
        /// </summary>
        /// <param name="bsOption">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new bool get_PromoteOrCreateOptionInEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// GetProperty 'PrimaryPromoteOrCreateOptionIndex' 
        /// </summary>
        new int PrimaryPromoteOrCreateOptionIndex
        {
            // This index refers to an entry in PromoteOrCreateOptions. It is an int, so its range
            // depends on that collection's count.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetProperty 'NumberOfVisibleRows' 
        /// </summary>
        new int NumberOfVisibleRows
        {
            // This can be smaller than NumberOfRows. Valid arguments to get_VisibleToGlobalIndex
            // are counted against this value, not against NumberOfRows.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get VisibleToGlobalIndex function wrapper 
        /// </summary>
        /// <param name="visibleIndex">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new int get_VisibleToGlobalIndex([In] int visibleIndex);

        /// <summary>
        /// SetProperty 'VisibleActiveRows' 
        /// GetProperty 'VisibleActiveRows' 
        /// set 'VisibleActiveRows' function wrapper 
        /// </summary>
        /// <param name="value">[in]</param>
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            // The getter returns a COM collection interface, and the setter takes one. Both sides
            // pass an interface pointer, so the caller and the COM object can end up referring to
            // the same collection object.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            
            // The parameter is marshaled as an interface, so a .NET object passed here must be a
            // COM-visible IAnsIntColl.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// SetProperty 'SelectedActiveRows' 
        /// GetProperty 'SelectedActiveRows' 
        /// set 'SelectedActiveRows' function wrapper 
        /// </summary>
        /// <param name="value">[in]</param>
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            // This has the same shape as VisibleActiveRows. AddSelectedActiveRow,
            // RemoveSelectedActiveRow and UpdateSelectedActiveRows change the same selection by
            // single rows or in batches.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            
            // This setter replaces the whole selection. Use AddSelectedActiveRow or
            // RemoveSelectedActiveRow to change one row at a time.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Get Promote function wrapper 
        /// </summary>
        /// <param name="piRows">[in]</param>
        /// <param name="item">[in]</param>
        /// <param name="parent">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        /// <summary>
        /// Get Create function wrapper 
        /// </summary>
        /// <param name="piRows">[in]</param>
        /// <param name="item">[in]</param>
        /// <param name="parent">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int item, [In] int parent);

        /// <summary>
        /// Get Check function wrapper 
        /// </summary>
        /// <param name="piRows">[in]</param>
        /// <param name="val">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void Check([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] bool val);

        /// <summary>
        /// Get SetColumnValue function wrapper 
        /// </summary>
        /// <param name="piRows">[in]</param>
        /// <param name="column">[in]</param>
        /// <param name="vtVal">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void SetColumnValue([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In] int column, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);

        /// <summary>
        /// Get AddSelectedActiveRow function wrapper 
        /// </summary>
        /// <param name="row">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void AddSelectedActiveRow([In] int row);

        /// <summary>
        /// Get RemoveSelectedActiveRow function wrapper 
        /// </summary>
        /// <param name="row">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void RemoveSelectedActiveRow([In] int row);

        /// <summary>
        /// Get UpdateSelectedActiveRows function wrapper 
        /// </summary>
        /// <param name="pSelectedRows">[in]</param>
        /// <param name="pUnselectedRows">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        /// <summary>
        /// SetProperty 'FilterFromGraphicsSelection' 
        /// GetProperty 'FilterFromGraphicsSelection' 
        /// set 'FilterFromGraphicsSelection' function wrapper 
        /// </summary>
        /// <param name="value">[in]</param>
        new bool FilterFromGraphicsSelection
        {
            // The getter takes no marshaling attribute, so the bool uses the default interop
            // conversion for this interface.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            
            // Setting this may change which rows are visible, so re-read NumberOfVisibleRows
            // afterwards instead of caching it.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// SetProperty 'VisibleGlobalIndices' 
        /// set 'VisibleGlobalIndices' function wrapper 
        /// </summary>
        /// <param name="value">[in]</param>
        new Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            
            // This property is set-only, so callers cannot read back the visible global indices.
            // The COM object receives the collection as an interface reference and is not handed a
            // copy.
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Get SignalRefreshed function wrapper 
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void SignalRefreshed();

        /// <summary>
        /// Get Sort function wrapper 
        /// </summary>
        /// <param name="iColumn">[in]</param>
        /// <param name="sortType">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void Sort([In] int iColumn, [In] int sortType);

        /// <summary>
        /// Get SortNext function wrapper 
        /// </summary>
        /// <param name="iColumn">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void SortNext([In] int iColumn);

        /// <summary>
        /// Get SetRefIdForSubDataDisplay function wrapper 
        /// </summary>
        /// <param name="iIndex">[in]</param>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new void SetRefIdForSubDataDisplay([In] int iIndex);

        /// <summary>
        /// SetProperty 'Name' 
        /// GetProperty 'Name' 
        /// </summary>
        [DispId(1)]
        new string Name
        {
            // The getter and setter share DispId 1, as a COM property's get and put do. The string
            // is marshaled as a BSTR both ways.
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            
            // This setter shares the DispId of the getter above, which keeps late-bound property
            // access working.
            [DispId(1)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)] 
            set;
        }

        /// <summary>
        /// GetProperty 'ID' 
        /// </summary>
        [DispId(2)]
        new int ID
        {
            // This is read-only and exposed as an int.
            [DispId(2)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetProperty 'Class' 
        /// </summary>
        [DispId(3)]
        new int Class
        {
            // This is read-only. The value is an int and not an enum, so compare it against
            // numeric class codes.
            [DispId(3)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetProperty 'Parent' 
        /// </summary>
        [DispId(4)]
        new object Parent
        {
            // This is returned as IDispatch and typed object. Callers must cast it or use late
            // binding to reach members.
            [DispId(4)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// GetProperty 'Children' 
        /// </summary>
        [DispId(5)]
        new object Children
        {
            // This is returned as IDispatch and typed object, like Parent.
            [DispId(5)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// GetProperty 'State' 
        /// </summary>
        [DispId(7)]
        new Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // The COM value is mapped onto the eObjectState enum, so values outside that enum
            // still arrive as its underlying number.
            [DispId(7)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get Tag Property index wrapper 
        /// SetProperty 'Tag' 
        /// GetProperty 'Tag' 
        /// </summary>
        [DispId(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string get_Tag([In] uint index);
        
        /// <summary>
        /// Set Tag Property index wrapper 
        /// SetProperty 'Tag' 
        /// GetProperty 'Tag' 
        /// </summary>
        [DispId(10006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Get AddTag function wrapper
        /// </summary>
        /// <param name="newVal"></param>
        [DispId(10003)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)] 
        void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Get RemoveTag function wrapper
        /// </summary>
        /// <param name="tagToRemove"></param>
        [DispId(10004)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)] 
        void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Get IsTagInUse function wrapper
        /// </summary>
        /// <param name="tagToCheck"></param>
        [DispId(10005)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// GetProperty 'TagCount' 
        /// </summary>
        [DispId(10002)]
        uint TagCount
        {
            // The count is unsigned, which matches the uint index taken by get_Tag and set_Tag. An
            // index runs from zero up to this count minus one.
            [DispId(10002)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GetProperty 'Images' 
        /// </summary>
        [DispId(30005)]
        new object Images
        {
            // This is an IDispatch collection typed as object. AddImage returns the new entry in
            // the same form.
            [DispId(30005)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Get AddImage function wrapper 
        /// </summary>
        [DispId(30006)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddImage();

        /// <summary>
        /// Get AddComment function wrapper 
        /// </summary>
        [DispId(30001)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddComment();

        /// <summary>
        /// Get AddFigure function wrapper 
        /// </summary>
        [DispId(30002)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object AddFigure();

        /// <summary>
        /// GetProperty 'Comments' 
        /// </summary>
        [DispId(30003)]
        new object Comments
        {
            // This is typed as object, with items added through AddComment.
            [DispId(30003)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// GetProperty 'Figures' 
        /// </summary>
        [DispId(30004)]
        new object Figures
        {
            // This is typed as object, with items added through AddFigure.
            [DispId(30004)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// SetProperty 'Suppressed' 
        /// GetProperty 'Suppressed' 
        /// </summary>
        [DispId(30007)]
        new bool Suppressed
        {
            // The getter and setter share DispId 30007. The bool uses default interop marshaling.
            [DispId(30007)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            
            // This setter writes the suppression state through the same DispId as the getter.
            [DispId(30007)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In] 
            set;
        }

        #endregion

        

    }
}
