/*
 * Wraps the COM class whose CLSID is the Guid below and which implements
 * IDSImportedMaterialAssignmentCollectionAuto, IDSExternalModelDataCollAuto and
 * IDSWorksheetDataAuto at once, so one instance can be handed to code written against any of the
 * three. Every member is extern with InternalCall: the runtime sends each call to the COM object
 * and converts values as the MarshalAs attributes say, and no managed field keeps state between
 * calls. Rows come out one at a time through get_RowData as IDSWorksheetRowDataAuto, the interface
 * that _DSImportedMaterialAssignmentClass and _DSImportedNodalPointClass implement, while Promote,
 * Create, Check and SetColumnValue act on a whole row set passed as IAnsIntColl. Late-bound
 * callers find members by DispId, and a failing HRESULT is raised as an exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterfaceType.None stops a class interface being generated, so the members are reached
    /// through the three interfaces listed on the class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("917239A8-3D84-4576-BC32-86C52AF19FCD")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _DSImportedMaterialAssignmentCollectionAutoClass : IDSImportedMaterialAssignmentCollectionAuto,
                                                                    IDSExternalModelDataCollAuto,
                                                                    IDSWorksheetDataAuto
    {
        /// <summary>
        /// The DispId here and on the getter fixes the number that an IDispatch caller uses for
        /// this property; NumberOfRows and get_RowData take the next two numbers in the same range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20000)]
        public virtual extern System.Int32 NumberOfColumns { [System.Runtime.InteropServices.DispId(20000)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Column titles come back one at a time as BSTRs for a column index, so a caller builds a
        /// header by calling this once per column up to NumberOfColumns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_ColumnTitle([System.Runtime.InteropServices.In] System.Int32 iCol);

        [System.Runtime.InteropServices.DispId(20001)]
        public virtual extern System.Int32 NumberOfRows { [System.Runtime.InteropServices.DispId(20001)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The row comes back as an IDSWorksheetRowDataAuto interface pointer, so its cells are
        /// then read one column at a time through calls such as get_DataAsString or GetValue on
        /// that row.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20002)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IDSWorksheetRowDataAuto get_RowData([System.Runtime.InteropServices.In] System.Int32 iRow);

        /// <summary>
        /// PromoteOrCreateOptions returns a string collection,
        /// get_PromoteOrCreateOptionInEnvironment asks about one option string passed as a BSTR,
        /// and PrimaryPromoteOrCreateOptionIndex returns an Int32 index, so the three can be used
        /// together to list the options, test one and find the primary one.
        /// </summary>
        public virtual extern Common.Interop.AnsCoreObjects.IAnsBSTRColl PromoteOrCreateOptions { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_PromoteOrCreateOptionInEnvironment([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsOption);

        public virtual extern System.Int32 PrimaryPromoteOrCreateOptionIndex { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// NumberOfVisibleRows and get_VisibleToGlobalIndex work with a second, visible-row index
        /// alongside the row indices used by NumberOfRows and get_RowData; get_VisibleToGlobalIndex
        /// takes an index of the first kind and returns an Int32.
        /// </summary>
        public virtual extern System.Int32 NumberOfVisibleRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Int32 get_VisibleToGlobalIndex([System.Runtime.InteropServices.In] System.Int32 visibleIndex);

        /// <summary>
        /// VisibleActiveRows and SelectedActiveRows are both read and replaced as whole IAnsIntColl
        /// objects; the setter passes the caller's interface pointer to the COM object, and a
        /// managed object that is not a COM wrapper is first exposed to COM through a COM callable
        /// wrapper.
        /// </summary>
        public virtual extern Common.Interop.AnsCoreObjects.IAnsIntColl VisibleActiveRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        public virtual extern Common.Interop.AnsCoreObjects.IAnsIntColl SelectedActiveRows { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Promote and Create share one signature: a row set as IAnsIntColl plus the item and
        /// parent pair that each row's get_CanPromoteOrCreate also takes, and each returns an
        /// IAnsIDispColl of IDispatch objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Common.Interop.AnsCoreObjects.IAnsIDispColl Promote([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Common.Interop.AnsCoreObjects.IAnsIDispColl Create([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 item, [System.Runtime.InteropServices.In] System.Int32 parent);
        
        /// <summary>
        /// Applies one Boolean to every row in the set in a single COM call, instead of setting
        /// IsChecked on each row object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Check([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Boolean val);
        
        /// <summary>
        /// Sends one VARIANT value for a single column across the whole row set; the managed value
        /// is converted by its runtime type, so 7 goes as VT_I4 and "x" as VT_BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetColumnValue([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl piRows, [System.Runtime.InteropServices.In] System.Int32 column, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] System.Object vtVal);
        
        /// <summary>
        /// AddSelectedActiveRow and RemoveSelectedActiveRow each change the selection by one row
        /// index, whereas UpdateSelectedActiveRows takes two row sets in one call and
        /// SelectedActiveRows replaces the whole set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddSelectedActiveRow([System.Runtime.InteropServices.In] System.Int32 row);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveSelectedActiveRow([System.Runtime.InteropServices.In] System.Int32 row);

        /// <summary>
        /// Neither parameter carries an In attribute, but both are interface pointers and are
        /// passed the same way as the row sets in the other calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSelectedActiveRows([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl pSelectedRows, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Common.Interop.AnsCoreObjects.IAnsIntColl pUnselectedRows);

        public virtual extern System.Boolean FilterFromGraphicsSelection { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }

        /// <summary>
        /// This property has only a setter, so code can assign a collection of indices but cannot
        /// read one back through this member.
        /// </summary>
        public virtual extern Common.Interop.AnsCoreObjects.IAnsIntColl VisibleGlobalIndices { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing; its only effect is the call into the COM object,
        /// and a failure there still arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SignalRefreshed();
        
        /// <summary>
        /// Sort takes a column and an Int32 sort type chosen by the caller, while SortNext takes
        /// only the column and leaves the choice of sort to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Sort([System.Runtime.InteropServices.In] System.Int32 iColumn, [System.Runtime.InteropServices.In] System.Int32 sortType);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SortNext([System.Runtime.InteropServices.In] System.Int32 iColumn);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetRefIdForSubDataDisplay([System.Runtime.InteropServices.In] System.Int32 iIndex);

        /// <summary>
        /// Name is read and written as a BSTR under DispId 1; because the getter and the setter
        /// share that DispId, IDispatch treats them as the get and put halves of one property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.String Name { [System.Runtime.InteropServices.DispId(1)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get; [System.Runtime.InteropServices.DispId(1)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In][param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] set; }

        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 ID { [System.Runtime.InteropServices.DispId(2)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Class and State are read-only; State is declared with the eObjectState enum type, and an
        /// enum crosses the interop boundary as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 Class { [System.Runtime.InteropServices.DispId(3)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Parent and Children both return plain IDispatch objects, so they are used late-bound or
        /// cast to an interface, and each cast sends QueryInterface to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern System.Object Parent { [System.Runtime.InteropServices.DispId(4)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern System.Object Children { [System.Runtime.InteropServices.DispId(5)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Common.Interop.DSObjectTypes.eObjectState State { [System.Runtime.InteropServices.DispId(7)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
        /// indexed Tag property; the index is UInt32, the same type as TagCount, so a loop counter
        /// compared with TagCount needs no cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_Tag([System.Runtime.InteropServices.In] System.UInt32 index);
        
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);

        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse each pass their single tag string to the COM object
        /// as a BSTR, and a null string goes across as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);

        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);

        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Boolean get_IsTagInUse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);

        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern System.UInt32 TagCount { [System.Runtime.InteropServices.DispId(10002)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Images, Comments and Figures return their collections as IDispatch objects, and
        /// AddImage, AddComment and AddFigure each return the new item the same way, so all six are
        /// used late-bound or cast to an interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30005)]
        public virtual extern System.Object Images { [System.Runtime.InteropServices.DispId(30005)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [System.Runtime.InteropServices.DispId(30006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddImage();

        [System.Runtime.InteropServices.DispId(30001)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddComment();

        [System.Runtime.InteropServices.DispId(30002)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern System.Object AddFigure();

        [System.Runtime.InteropServices.DispId(30003)]
        public virtual extern System.Object Comments { [System.Runtime.InteropServices.DispId(30003)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        [System.Runtime.InteropServices.DispId(30004)]
        public virtual extern System.Object Figures { [System.Runtime.InteropServices.DispId(30004)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] get; }

        /// <summary>
        /// Suppressed is read and written under DispId 30007 with one shared number for both
        /// accessors, and the Boolean set here is stored only in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30007)]
        public virtual extern System.Boolean Suppressed { [System.Runtime.InteropServices.DispId(30007)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(30007)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][param: System.Runtime.InteropServices.In] set; }
    }
}
