namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// <para>Interface IDSImportedRigidRemoteConnectorCollectionAuto</para>
    /// <para>Namespace: <see cref="N:Melmedex.Common.Interop.DSObjectsAuto"/></para>
    /// </summary>
    /// <remarks>
    /// External Model's Collection dispatch interface.
    /// </remarks>
    [ComImport()]
    [Guid("6fdf9e4a-0cae-447e-8fa9-7db39e61333e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSImportedRigidRemoteConnectorCollectionAuto : IDSExternalModelDataCollAuto, IDSWorksheetDataAuto
    {
        
        /// <summary>
        /// <para>DispId: 20000</para>
        /// <para>Property NumberOfColumns</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Number Of Columns
        /// </returns>
        [DispId(20000)]
        int NumberOfColumns
        {
            // In a dual interface imported with ComImport, each accessor takes the next vtable
            // slot in the order it is declared. Moving, adding or removing a member here shifts
            // every later slot, and early-bound calls then reach the wrong native method. DispId
            // 20000 pins only the late-bound route.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20000)]
            get;
        }
        
        /// <summary>
        /// <para>Property ColumnTitle</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="iCol">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Column
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:System.String"/></para>
        /// The Column Title
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ColumnTitle([In()] int iCol);
        
        /// <summary>
        /// <para>DispId: 20001</para>
        /// <para>Property NumberOfRows</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Number Of Rows
        /// </returns>
        [DispId(20001)]
        int NumberOfRows
        {
            // Row indices given to get_RowData, Promote, Create, Check and SetColumnValue refer to
            // this row space. The declaration sets no range check, so an index outside the count
            // goes to the native side unchanged. Keep this getter directly after get_ColumnTitle,
            // because slot order must match the native layout.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20001)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 20002</para>
        /// <para>Property RowData</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="iRow">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Row
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSWorksheetRowDataAuto"/></para>
        /// The Row Data Interface
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDSWorksheetRowDataAuto get_RowData([In()] int iRow);
        
        /// <summary>
        /// <para>Property PromoteOrCreateOptions</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl"/></para>
        /// The Promote Or Create Options
        /// </returns>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions
        {
            // This getter has no DispId, so the declaration fixes no dispatch id and only its
            // vtable position binds it. The BSTR collection comes back as an interface pointer.
            // get_PromoteOrCreateOptionInEnvironment takes one of those strings as a BSTR, and a
            // null string marshals as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// <para>Property PromoteOrCreateOptionInEnvironment</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="bsOption">
        /// <para>Type: <see cref="T:System.String"/></para>
        /// The Option
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:System.Boolean"/></para>
        /// True if successful, False otherwise
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_PromoteOrCreateOptionInEnvironment([In()] [MarshalAs(UnmanagedType.BStr)] string bsOption);

        /// <summary>
        /// <para>Property PrimaryPromoteOrCreateOptionIndex</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Primary Promote Or Create Option Index
        /// </returns>
        int PrimaryPromoteOrCreateOptionIndex
        {
            // A plain int is returned with no range stated. Callers that use it to index
            // PromoteOrCreateOptions should check it against that collection's count first, since
            // nothing here ties the two together.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// <para>Property NumberOfVisibleRows</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Number Of Visible Rows
        /// </returns>
        int NumberOfVisibleRows
        {
            // This counts visible rows, which may be fewer than NumberOfRows.
            // get_VisibleToGlobalIndex maps a position in this visible range to a global row
            // index. For example, if five rows exist and rows 1 and 3 are shown, this would be 2
            // and the visible indices 0 and 1 would map to those rows.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// <para>Property VisibleToGlobalIndex</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="visibleIndex">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Visible Index
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Global Index
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_VisibleToGlobalIndex([In()] int visibleIndex);
        
        /// <summary>
        /// <para>Property VisibleActiveRows</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Visible Active Rows Collection
        /// </returns>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows
        {
            // The getter and the setter below take two consecutive vtable slots and must stay in
            // get-then-set order. The collection crosses as an interface pointer, so the native
            // side receives the caller's object, not a marshalled snapshot.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // The [In] interface parameter passes the collection pointer one way only. Any change
            // the native side makes to the caller's collection is not reported back through this
            // setter.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// <para>Property SelectedActiveRows</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Selected Active Rows Collection
        /// </returns>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows
        {
            // This has the same get-then-set slot pair as VisibleActiveRows. AddSelectedActiveRow,
            // RemoveSelectedActiveRow and UpdateSelectedActiveRows act on the same selection
            // through separate methods, so changing the selection one row at a time or as a whole
            // set reaches different native entry points.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;

            // Assigning here hands over a whole collection pointer. For incremental edits, the
            // Add, Remove and Update methods declared later avoid building a full set.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// <para>Method Promote</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="piRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Rows
        /// </param>
        /// <param name="item">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Item
        /// </param>
        /// <param name="parent">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Parent
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl"/></para>
        /// The IDs
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In()] int item, [In()] int parent);
        
        /// <summary>
        /// <para>Method Create</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="piRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Rows
        /// </param>
        /// <param name="item">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Item
        /// </param>
        /// <param name="parent">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Parent
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl"/></para>
        /// The IDs
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl Create([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In()] int item, [In()] int parent);
        
        /// <summary>
        /// <para>Method Check</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="piRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Rows
        /// </param>
        /// <param name="val">
        /// <para>Type: <see cref="T:System.Boolean"/></para>
        /// The Value
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Check([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In()] bool val);
        
        /// <summary>
        /// <para>Method SetColumnValue</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="piRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Rows
        /// </param>
        /// <param name="column">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Column
        /// </param>
        /// <param name="vtVal">
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Type `System.Object`. The Value
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColumnValue([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [In()] int column, [In()] [MarshalAs(UnmanagedType.Struct)] object vtVal);
        
        /// <summary>
        /// <para>Method AddSelectedActiveRow</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="row">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Row
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSelectedActiveRow([In()] int row);
        
        /// <summary>
        /// <para>Method RemoveSelectedActiveRow</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="row">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Row
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveSelectedActiveRow([In()] int row);
        
        /// <summary>
        /// <para>Method UpdateSelectedActiveRows</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="pSelectedRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Selected Rows
        /// </param>
        /// <param name="pUnselectedRows">
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Unselected Rows
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateSelectedActiveRows([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);
        
        /// <summary>
        /// <para>Property FilterFromGraphicsSelection</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Boolean"/></para>
        /// The Filter From Graphics Selection
        /// </returns>
        bool FilterFromGraphicsSelection
        {
            // This is a bool property with no DispId. The interop layer converts it between the
            // COM boolean type and System.Boolean, so callers see only true or false.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            // The setter must stay directly after the getter. Splitting the pair, or putting
            // another member between them, moves every later vtable slot.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// <para>Property VisibleGlobalIndices</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl"/></para>
        /// The Visible Global Indices
        /// </returns>
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices
        {
            // This property is write-only. No getter is declared, so it takes a single vtable
            // slot. Adding a getter would insert a slot and break every member that follows it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// <para>Method SignalRefreshed</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SignalRefreshed();
        
        /// <summary>
        /// <para>Method Sort</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="iColumn">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Column
        /// </param>
        /// <param name="sortType">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Sort Type
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Sort([In()] int iColumn, [In()] int sortType);
        
        /// <summary>
        /// <para>Method SortNext</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="iColumn">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Type `System.Int32`. The Column
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortNext([In()] int iColumn);

        /// <summary>
        /// <para>Method SetRefIdForSubDataDisplay</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="iIndex">
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The Index
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRefIdForSubDataDisplay([In()] int iIndex);
        
        /// <summary>
        /// <para>DispId: 1</para>
        /// <para>Property Name</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.String"/></para>
        /// The object name.
        /// </returns>
        [DispId(1)]
        string Name
        {
            // DispIds 1 to 7 and the 10000 and 30000 ranges are repeated here, after the table
            // members. In .NET COM interop, inherited interfaces add no slots to this vtable, so
            // members of the base object interfaces have to be declared again in their native
            // positions. The name crosses as a BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            // A null string passed here marshals as a null BSTR. How the native side treats a null
            // or empty name is not shown by this declaration.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// <para>DispId: 2</para>
        /// <para>Property ID</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// The object identifier
        /// </returns>
        [DispId(2)]
        int ID
        {
            // This is read-only and holds one slot. The int value comes from the native object and
            // cannot be set through this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 3</para>
        /// <para>Property Class</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Int32"/></para>
        /// Class ID of the object
        /// </returns>
        [DispId(3)]
        int Class
        {
            // This is read-only. Class and ID are separate properties with DispIds 3 and 2, and
            // their slot order must stay as declared.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 4</para>
        /// <para>Property Parent</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// The Immediate Container
        /// </returns>
        [DispId(4)]
        object Parent
        {
            // The container comes back as an IDispatch wrapped in object. Late-bound callers can
            // use it directly, and early-bound callers must cast it to a known interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 5</para>
        /// <para>Property Children</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// The Immediate Contents
        /// </returns>
        [DispId(5)]
        object Children
        {
            // The contents are returned as IDispatch, not as a typed collection. DispId 6 is
            // skipped between Children and State, and adding a member here would still take the
            // next vtable slot.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 7</para>
        /// <para>Property State</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:Melmedex.Common.Interop.DSObjectTypes.eObjectState"/></para>
        /// The State
        /// </returns>
        [DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // The eObjectState enum crosses as its underlying integer. A native value not defined
            // in the enum still comes through as that number, without an exception.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 10006</para>
        /// <para>Property Tag</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="index">
        /// <para>Type: <see cref="T:System.UInt32"/></para>
        /// The zero-based tag collection index of the desired tag.
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:System.String"/></para>
        /// Tag (returned).
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        /// <summary>
        /// <para>DispId: 10006</para>
        /// <para>Property Tag</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="index">
        /// <para>Type: <see cref="T:System.UInt32"/></para>
        /// The zero-based tag collection index of the desired tag.
        /// </param>
        /// <param name="newVal">
        /// <para>Type: <see cref="T:System.String"/></para>
        /// New allowed tag to set.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// <para>DispId: 10003</para>
        /// <para>Method AddTag</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="newVal">
        /// <para>Type: <see cref="T:System.String"/></para>
        /// New tag to add.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// <para>DispId: 10004</para>
        /// <para>Method RemoveTag</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="tagToRemove">
        /// <para>Type: <see cref="T:System.String"/></para>
        /// This tag to remove.
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// <para>DispId: 10005</para>
        /// <para>Property IsTagInUse</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <param name="tagToCheck">
        /// <para>Type: <see cref="T:System.String"/></para>
        /// Tag to check for existence.
        /// </param>
        /// <returns>
        /// <para>Type: <see cref="T:System.Boolean"/></para>
        /// If found returns <c>true</c>, otherwise returns <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// <para>DispId: 10002</para>
        /// <para>Property TagCount</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.UInt32"/></para>
        /// Count of registered Tags.
        /// </returns>
        [DispId(10002)]
        uint TagCount
        {
            // Tag indices are zero-based uint values, so valid indices for get_Tag and set_Tag run
            // from 0 to TagCount minus 1. With no tags, a count of 0 leaves no valid index.
            // Because the type is unsigned, a negative index cannot be passed.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 30005</para>
        /// <para>Property Images</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Provides access to the images for each annotation.
        /// </returns>
        [DispId(30005)]
        object Images
        {
            // Images, Comments and Figures are read-only IDispatch collections. AddImage,
            // AddComment and AddFigure are declared between them and each returns the newly added
            // item, which keeps the vtable order interleaved.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30005)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 30006</para>
        /// <para>Method AddImage</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Image added to annotation.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30006)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// <para>DispId: 30001</para>
        /// <para>Method AddComment</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Comment added to annotation.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// <para>DispId: 30002</para>
        /// <para>Method AddFigure</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Figure added to annotation.
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(30002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// <para>DispId: 30003</para>
        /// <para>Property Comments</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Provides access to the comments for each annotation.
        /// </returns>
        [DispId(30003)]
        object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30003)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 30004</para>
        /// <para>Property Figures</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Object"/></para>
        /// Provides access to the figures for each annotation.
        /// </returns>
        [DispId(30004)]
        object Figures
        {
            // This follows Comments, which has DispId 30003, and comes before Suppressed, which
            // has DispId 30007. The DispIds are not in slot order, because early binding follows
            // declaration order and not DispId order.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30004)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// <para>DispId: 30007</para>
        /// <para>Property Suppressed</para>
        /// <para>Member of <see cref="T:Melmedex.Common.Interop.DSObjectsAuto.IDSImportedRigidRemoteConnectorCollectionAuto"/></para>
        /// </summary>
        /// <returns>
        /// <para>Type: <see cref="T:System.Boolean"/></para>
        /// This gets or sets whether the annotation is suppressed or not.
        /// </returns>
        [DispId(30007)]
        bool Suppressed
        {
            // This getter is paired with the setter below under the same DispId 30007. Both
            // accessors keep that DispId, so late-bound get and put resolve to the same member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            get;

            // This is the last slot in the interface. New members can be appended after it without
            // shifting earlier slots, as long as the native layout adds them at the end too.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30007)]
            [param: In()]
            set;
        }
    }
}
