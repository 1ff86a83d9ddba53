/*
 * Declares managed views of native COM interfaces for a worksheet grid, 3D points and their
 * collection, enumerators of references, transforms and proximity pairs, a native function-pointer
 * hook, and packing files into and out of a pack file. Each interface is imported, not
 * implemented, so every call goes to the native object through the runtime callable wrapper. The
 * worksheet pieces link through properties: the controller and IAnsWorksheetItf both expose
 * IAnsWorksheetData, and IAnsWorksheetInitialData exposes per-column IAnsWorksheetColumnData.
 * Strings cross as BSTRs, object values as VARIANTs, and IDispatch parameters as plain objects
 * through the alias above.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using IDispatch = System.Object;
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    #region Interfaces

    /// <summary>
    /// Per-column settings are declared as get_/set_ method pairs because C# cannot declare named
    /// properties that take a parameter. Each pair shares one DispId, so late-bound callers see a
    /// single indexed property. Declaration order fixes the vtable slots in every interface here,
    /// so members must not be reordered, inserted or removed.
    /// </summary>
    [ComImport, Guid("93E7F0BC-C987-41CE-A3E5-ACF843F2AB7C"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetColumnData
    {

        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Header([In] int column);


        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Header([In] int column, [In, MarshalAs(UnmanagedType.BStr)] string newVal);


        /// <summary>
        /// The column type is marshaled as the enum's underlying integer, so a value the native
        /// side returns outside the declared members still arrives unchanged.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        _eAnsWorksheetColumnTypes get_Type([In] int column);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Type([In] int column, [In] _eAnsWorksheetColumnTypes newVal);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        _eWorksheetColumnItems get_TextAlignment([In] int column);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void set_TextAlignment([In] int column, [In] _eWorksheetColumnItems newVal);

        /// <summary>
        /// Returns the collection interface itself, so changes made through it act on the native
        /// object rather than on a managed copy.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsVARIANTColl get_DropdownItems([In] int column);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void set_DropdownItems([In] int column, [In, MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
    }

    /// <summary>
    /// Several properties here have only setters, so managed code cannot read back StringTable,
    /// ImageList, Disable or AutoRowIncrement after assigning them.
    /// </summary>
    [ComImport, Guid("64537B9C-AEB6-4685-AC77-5B2637E6E177"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetController
    {
        /// <summary>
        /// Both arguments are marshaled as IDispatch pointers. A managed object passed here is
        /// handed to the native side through a COM callable wrapper.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IDispatch)] IDispatch pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] IDispatch pDispValCtrl);

        [DispId(2)]
        IDispatch StringTable { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void HandleContextMenu([In] _eWorksheetItems item);

        [DispId(4)]
        IDispatch ImageList { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        /// <summary>
        /// A bool in a COM interface method marshals as VARIANT_BOOL by default, where true is -1,
        /// not 1.
        /// </summary>
        [DispId(5)]
        bool Disable { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Data can be both read and replaced. The getter returns the native interface pointer, not
        /// a snapshot.
        /// </summary>
        [DispId(6)]
        IAnsWorksheetData Data { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        bool AutoRowIncrement { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// Only a getter is declared for this item query. Setting an item's availability goes
        /// through IAnsWorksheetInitialData.set_CanDoItem instead.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CanDoItem([In] _eWorksheetItems item);
    }

    [ComImport, Guid("8AF68D64-72A8-4272-A38A-DCA3477BF651"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetData
    {
        [DispId(1)]
        int Rows { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(2)]
        int Columns { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// The cell value comes back as a VARIANT converted to object, so its runtime type depends
        /// on what was stored. For example, a VT_BSTR becomes a string and a VT_R8 becomes a
        /// double, and callers must test the type before casting.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Cell([In] int row, [In] int col);

		/// <summary>
		/// The object passed in is converted to a VARIANT by its runtime type, so passing an int
		/// and passing a double store different variant types.
		/// </summary>
		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void set_Cell([In] int row, [In] int col, [In,MarshalAs(UnmanagedType.Struct)] object vData);

		/// <summary>
		/// Validity is tracked per cell, next to the cell value, and uses the same row and column
		/// indexing as Cell.
		/// </summary>
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_IsValid([In] int row, [In] int col);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void set_IsValid([In] int row, [In] int col, [In] bool newVal);
    }

    /// <summary>
    /// Sizes, fixed header counts, column settings and item availability for a worksheet, all
    /// readable and writable.
    /// </summary>
    [ComImport, Guid("6E9E4026-24B8-4B7F-A474-C42A2C901647"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsWorksheetInitialData
    {
        [DispId(1)]
        int Rows
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        int Columns
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(3)]
        int FixedRows
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(4)]
        int FixedColumns
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The column data getter and setter pass the interface pointer itself, so the returned
        /// object is shared with the native side.
        /// </summary>
        [DispId(5)]
        IAnsWorksheetColumnData ColumnData
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        bool get_CanDoItem([In] _eWorksheetItems item);

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void set_CanDoItem([In] _eWorksheetItems item, [In] bool newVal);
    }

    /// <summary>
    /// This interface derives from IUnknown only, so it has no late binding and carries no DispIds.
    /// Calls bind purely by slot in declaration order: InitialData getter, Data getter, Data
    /// setter, OnChange, then HandleEvent.
    /// </summary>
    [ComImport, Guid("DD294BCC-5B54-422E-A6E3-F4127479ABA1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsWorksheetItf
    {
        IAnsWorksheetInitialData InitialData { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        IAnsWorksheetData Data { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The new value arrives as a VARIANT beside its row and column. With no [In] attribute,
        /// the by-value parameters still marshal inward only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnChange(int row, int col, [MarshalAs(UnmanagedType.Struct)] object vData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void HandleEvent([In] _eWorksheetItems item, [MarshalAs(UnmanagedType.Struct)] object vData);
    }

    /// <summary>
    /// A point with three double coordinates, readable one at a time or all together as an array.
    /// </summary>
    [ComImport, Guid("933381AA-A686-4AB1-BF2C-E51E8AB81FC1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsXYZ
    {

        [DispId(1)]
        double X { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        double Y { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(3)]
        double Z { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// SizeConst fixes the marshaled length at three doubles, so the array passed must hold at
        /// least three elements, ordered X, Y, Z as the parameter name suggests.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);
    }

    /// <summary>
    /// The collection is usable in a foreach because GetEnumerator is exposed under DISPID_NEWENUM.
    /// </summary>
    [ComImport, Guid("27FBF583-0EC4-4AF4-80CF-DF627D3D6D22"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsXYZColl : IEnumerable
    {
        [DispId(1)]
        uint Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers. Both the count and the index are unsigned.
        /// </summary>
        [DispId(0)]
        IAnsXYZ this[[In] uint lNum] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler turns the native IEnumVARIANT into a
        /// .NET IEnumerator. The new modifier hides IEnumerable.GetEnumerator so this COM-backed
        /// version is used.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }


    /// <summary>
    /// IUnknown-only enumerator, so the DispIds have no effect on vtable calls and the four methods
    /// bind by declaration order.
    /// </summary>
    [ComImport, Guid("3485D821-F43F-4f65-84EC-408E1EC64849"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumAnsReferences
    {
        /// <summary>
        /// piNext holds a single interface, so an ulNum of 1 fits the signature. Because the method
        /// returns void, failing HRESULTs throw, but S_FALSE is a success code and does not. The
        /// end of the sequence therefore shows only as pcFetched being zero, and callers must check
        /// it.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] UInt32 ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsReference piNext, out UInt32 pcFetched);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] UInt32 ulNum);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
    }

    [ComImport, Guid("B1D5EA8E-489D-4800-BCF9-EAD2878412B4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumAnsTransforms
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] UInt32 ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsTransform piNext, out UInt32 pcFetched);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] UInt32 ulNum);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
    }

    /// <summary>
    /// Same enumerator pattern as IEnumAnsReferences, yielding proximity pairs. The same pcFetched
    /// check applies.
    /// </summary>
    [ComImport, Guid("6E7813E2-C3E7-47f7-ACD0-1435BC563010"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumProximityPairs
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] UInt32 ulNum, [MarshalAs(UnmanagedType.Interface)] out IProximityPair pdVals, out UInt32 pcFetched);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In] UInt32 ulNum);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumProximityPairs ppEnumSels);
    }

    [ComImport, Guid("50187977-E962-457c-9800-1E572DFD9902"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHasDSStream
    {
        /// <summary>
        /// The result is a raw IntPtr, so the runtime does no marshaling or reference counting for
        /// what it points to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetDSStreamAsLONG(out System.IntPtr pSt);
    }

    [ComImport, Guid("d64915b9-38ae-41d0-b4a3-541003dcf947"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INoMarshalAnsDelegate
    {
        /// <summary>
        /// The runtime passes function pointers through as plain addresses. If one comes from a
        /// managed delegate, that delegate must stay reachable while registered, because the
        /// garbage collector does not track the raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddCFncPtr([In] System.IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveCFncPtr([In] System.IntPtr fncPtr);
    }


    /// <summary>
    /// Each method takes file paths as BSTRs. Nothing in this interface reports state back, so the
    /// calling order of Open, Add and Close is left to the caller.
    /// </summary>
    [ComImport, Guid("d96ae676-aa6a-42bf-bfb4-8179e9d3c46a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsZPack
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string bsPackFile);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.BStr)] string bsFile);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }

    [ComImport, Guid("f5119f47-b2ec-403b-85b7-8a0dd98fe965"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsZUnpack
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string bsPackFile);

        /// <summary>
        /// The list of entries comes back as a BSTR collection interface.
        /// </summary>
        [DispId(2)]
        IAnsBSTRColl Contents { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Takes one file name, passed as a BSTR, to restore from the opened pack.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Restore([In, MarshalAs(UnmanagedType.BStr)] string bsFile);

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
    }
    #endregion
}
