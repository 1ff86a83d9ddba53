/*
 * Declares managed views of native COM interfaces so .NET code can call objects for typed
 * collections, a rows-and-columns grid of cells, triples of doubles, enumerators, raw
 * function-pointer callbacks and error text. Each interface is marked ComImport, so the runtime
 * wraps a native object and forwards every call to it, and no managed code implements these
 * members. The grid types are linked through their signatures. The controller and IAnsWorksheetItf
 * both exchange an IAnsWorksheetData, IAnsWorksheetInitialData hands out an
 * IAnsWorksheetColumnData, and that returns IAnsVARIANTColl lists. The declarations themselves set
 * no order of calls.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual interface, so it can be called through its vtable or late-bound through IDispatch by
    /// DispId. For a ComImport interface, the vtable slots follow the order in which members are
    /// declared, so reordering, inserting or removing members here breaks calls against the native
    /// object even though the C# still compiles.
    /// </summary>
    [ComImport()]
    [Guid("3d38956a-ac56-47f7-ae09-54c10b6654aa")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsUINTUINTPairColl : global::System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count and the indexer both use uint, so loop variables must be uint or be cast. A
        /// negative int cannot be passed. These declarations do not show whether the first element
        /// is at index 0 or index 1.
        /// </summary>
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this the default member. Late-bound callers can therefore write coll(i)
        /// and reach the same getter as coll[i] in C#.
        /// </summary>
        [DispId(0)]
        IAnsUINTUINTPair this[[In()] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            get;
        }
        
        /// <summary>
        /// DispId -4 marks the COM new-enum member, and the custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator so foreach works. The new modifier hides the inherited
        /// IEnumerable.GetEnumerator, so this call goes to the native object. The marshaler is
        /// looked up by this assembly-qualified string, so a typo in it fails only when the method
        /// is called, not when the code compiles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();
    }
    
    /// <summary>
    /// Collection whose elements are VARIANTs, seen from .NET as object. Unlike the other
    /// collections here, its indexer has a setter, and it supports removal and positional insert as
    /// well as append.
    /// </summary>
    [ComImport()]
    [Guid("4dbb18a2-dab4-46c7-8477-94b1fb37f8ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsVARIANTColl : global::System.Collections.IEnumerable
    {
        
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// MarshalAs(Struct) converts object to and from VARIANT by value type. For example, an int
        /// goes in as VT_I4, a string as VT_BSTR, and null as VT_EMPTY. On the way back, each
        /// VARIANT comes out as the matching boxed value.
        /// </summary>
        [DispId(0)]
        object this[[In()] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.Struct)] object iNewVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAt(uint Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Modify([In()] uint index, [In()] [MarshalAs(UnmanagedType.Struct)] object vntValue);
        
        /// <summary>
        /// Insert and Modify take the same index type as the indexer, and both send their value as
        /// a VARIANT like Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Insert([In()] uint index, [In()] [MarshalAs(UnmanagedType.Struct)] object vntValue);
    }
    
    /// <summary>
    /// C# can declare only one indexer per interface, so each per-column property is written as a
    /// get_/set_ method pair that shares one DispId. Late-bound clients see a single parameterized
    /// property such as Header(column). The column parameter is a signed int here, unlike the uint
    /// indices on the collections.
    /// </summary>
    [ComImport()]
    [Guid("5e48cf3a-7948-416b-9c40-2b5a53ac05b3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetColumnData
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1)]
        string get_Header([In()] int column);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void set_Header([In()] int column, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        _eAnsWorksheetColumnTypes get_Type([In()] int column);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void set_Type([In()] int column, [In()] _eAnsWorksheetColumnTypes newVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        _eWorksheetColumnItems get_TextAlignment([In()] int column);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void set_TextAlignment([In()] int column, [In()] _eWorksheetColumnItems newVal);
        
        /// <summary>
        /// Each column's dropdown list is an IAnsVARIANTColl, so its entries can be any
        /// VARIANT-compatible values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4)]
        IAnsVARIANTColl get_DropdownItems([In()] int column);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void set_DropdownItems([In()] int column, [In()] [MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
    }
    
    /// <summary>
    /// Init takes two arguments marshaled as IDispatch, so each must be an object the runtime can
    /// pass as an IDispatch pointer.
    /// </summary>
    [ComImport()]
    [Guid("c2cf36d0-8aba-402a-aa94-a8e0b2c63e29")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetController
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Init([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] object pDispValCtrl);
        
        /// <summary>
        /// StringTable, ImageList, Disable and AutoRowIncrement declare only setters, so .NET code
        /// cannot read them back through this interface. Any state that is needed later must be
        /// tracked by the caller.
        /// </summary>
        [DispId(2)]
        object StringTable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void HandleContextMenu([In()] _eWorksheetItems item);
        
        [DispId(4)]
        object ImageList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(5)]
        bool Disable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-write and of the same type as IAnsWorksheetItf.Data, so a grid data object taken
        /// from one can be assigned to the other.
        /// </summary>
        [DispId(6)]
        IAnsWorksheetData Data
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [DispId(7)]
        bool AutoRowIncrement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only per-item query under DispId 8. IAnsWorksheetInitialData declares a matching
        /// get/set pair under its own DispId 6.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        bool get_CanDoItem([In()] _eWorksheetItems item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void HandleContextSubmenu([In()] _eWorksheetItems item, [In()] [MarshalAs(UnmanagedType.BStr)] string bsVal);
    }
    
    /// <summary>
    /// Grid size is exposed only as read-only Rows and Columns, so its shape is not changed through
    /// this interface. Cells and per-cell validity flags are parameterized properties built from
    /// get_/set_ pairs that share DispIds 3 and 4.
    /// </summary>
    [ComImport()]
    [Guid("2bd19e97-a354-4b14-84ba-a493abc4509e")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetData
    {
        
        [DispId(1)]
        int Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        int Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        /// <summary>
        /// Each cell comes back as a VARIANT converted to object. Callers must test its runtime
        /// type, for example a boxed double or a string, and must handle null, which is what
        /// VT_EMPTY becomes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        object get_Cell([In()] int row, [In()] int col);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void set_Cell([In()] int row, [In()] int col, [In()] [MarshalAs(UnmanagedType.Struct)] object vData);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool get_IsValid([In()] int row, [In()] int col);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void set_IsValid([In()] int row, [In()] int col, [In()] bool newVal);
    }
    
    /// <summary>
    /// Unlike IAnsWorksheetData, every size here has a setter. That includes the counts of fixed
    /// rows and columns, which are separate ints from the totals.
    /// </summary>
    [ComImport()]
    [Guid("06c46f2e-6498-4c36-954d-a4cde9aec393")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetInitialData
    {
        
        [DispId(1)]
        int Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        int Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        int FixedRows
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        [DispId(4)]
        int FixedColumns
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In()]
            set;
        }
        
        [DispId(5)]
        IAnsWorksheetColumnData ColumnData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Per-item flag stored as a get/set pair under one DispId, so late-bound clients see
        /// CanDoItem(item) as one read-write property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool get_CanDoItem([In()] _eWorksheetItems item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void set_CanDoItem([In()] _eWorksheetItems item, [In()] bool newVal);
    }
    
    /// <summary>
    /// IUnknown-only, with no IDispatch, so late-bound script clients cannot call it and DispIds
    /// play no part. The declaration order of its accessors and methods is the entire binary
    /// contract.
    /// </summary>
    [ComImport()]
    [Guid("9f8c8652-2a4f-43da-b4a2-43b68e73b82e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsWorksheetItf
    {
        
        IAnsWorksheetInitialData InitialData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        IAnsWorksheetData Data
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// The changed cell's value travels as a VARIANT, with the same type mapping as the
        /// collection indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange(int row, int col, [MarshalAs(UnmanagedType.Struct)] object vData);
        
        /// <summary>
        /// Reuses the worksheet item enumeration from the controller's context-menu calls, with an
        /// item-specific VARIANT payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void HandleEvent([In()] _eWorksheetItems item, [MarshalAs(UnmanagedType.Struct)] object vData);
    }
    
    /// <summary>
    /// Three doubles reachable either one at a time as X, Y and Z or all together through the array
    /// methods.
    /// </summary>
    [ComImport()]
    [Guid("c98d8438-3d87-4df5-9334-edf057e9a180")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsXYZ
    {
        
        [DispId(1)]
        double X
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        double Z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// SizeConst=3 describes a fixed three-element buffer. Callers should pass new double[3]
        /// rather than an empty or shorter array, since the native side reads or writes three
        /// doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] XYZ);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] XYZ);
    }
    
    /// <summary>
    /// Same collection shape as IAnsUINTUINTPairColl, with elements of IAnsXYZ. It is append-only
    /// with Clear, and its indexer is read-only.
    /// </summary>
    [ComImport()]
    [Guid("0ac3c555-46d2-4657-b883-02bdcd0c8306")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsXYZColl : global::System.Collections.IEnumerable
    {
        
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(0)]
        IAnsXYZ this[[In()] uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();
    }
    
    /// <summary>
    /// Follows the COM IEnum pattern with Next, Skip, Reset and Clone. Because the interface is
    /// IUnknown-only, the DispId attributes on its methods are not used for binding.
    /// </summary>
    [ComImport()]
    [Guid("df5827fb-52c0-4625-b256-aa28b19cd7fa")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumAnsReferences
    {
        
        /// <summary>
        /// The method returns only a single piNext slot, which matches a request of ulNum = 1.
        /// pcFetched reports how many items were actually returned, so a loop stops when it comes
        /// back 0. Running off the end returns a success code, which raises no exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsReference piNext, out uint pcFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In()] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();
        
        /// <summary>
        /// By COM enumerator convention, the clone starts at the current position and then advances
        /// independently of the original.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
    }
    
    /// <summary>
    /// Same enumerator shape as IEnumAnsReferences, yielding IAnsTransform items.
    /// </summary>
    [ComImport()]
    [Guid("135dd7bf-c31a-46c1-b147-ac63e3759ab6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumAnsTransforms
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsTransform piNext, out uint pcFetched);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In()] uint ulNum);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
    }
    
    [ComImport()]
    [Guid("94cd9d44-dcf3-4923-99e0-c69c2979f6d2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHasDSStream
    {
        /// <summary>
        /// The pointer comes back as a raw IntPtr, so the runtime wraps nothing and releases
        /// nothing for it. How it is used or freed is left entirely to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDSStreamAsLONG(out IntPtr pSt);
    }
    
    /// <summary>
    /// Function pointers cross this interface as plain IntPtr values with no marshaling. If one
    /// comes from Marshal.GetFunctionPointerForDelegate, the delegate must stay reachable for as
    /// long as native code may call through the pointer, or the garbage collector can reclaim it.
    /// </summary>
    [ComImport()]
    [Guid("507a9ebc-d727-45b1-a9a3-c95c2db73f93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INoMarshalAnsDelegate
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCFncPtr([In()] IntPtr fncPtr);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCFncPtr([In()] IntPtr fncPtr);
    }
    
    [ComImport()]
    [Guid("8ff68296-2078-4696-8dfb-f868aab56a52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWBErrorInfo
    {
        
        /// <summary>
        /// Marshaled as BSTR in both directions. The runtime converts the returned BSTR into a
        /// managed string and frees the native copy, and a null string is sent as a null BSTR.
        /// </summary>
        string LastError
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
