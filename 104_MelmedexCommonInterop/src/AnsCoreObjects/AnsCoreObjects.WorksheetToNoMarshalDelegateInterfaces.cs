/*
 * Declares managed views of COM interfaces whose implementations live in native objects, covering
 * a worksheet grid and its controller, three-component double vectors and their collection, file
 * pack and unpack, COM-style enumerators, and raw pointer handoff. Every method carries
 * MethodImplOptions.InternalCall, so it has no managed body and the runtime routes each call into
 * the COM object, through the vtable and, for dual interfaces, also reachable by DispId through
 * IDispatch. Because these are ComImport interfaces, declaration order fixes vtable slots, so
 * inserting or reordering members makes calls land on the wrong native method. Paired get_ and
 * set_ methods sharing one DispId express indexed COM properties, which C# properties cannot
 * declare with parameters. IAnsWorksheetItf exposes both IAnsWorksheetInitialData and
 * IAnsWorksheetData, and IAnsWorksheetController also exposes an IAnsWorksheetData, so one grid
 * data type links the worksheet interface and its controller.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

/// <summary>
/// Per-column metadata addressed by column index, where each aspect is one indexed COM property
/// split into a get_ and a set_ method.
/// </summary>
[ComImport()]
[Guid("8fd5dc7f-68b4-4349-b035-d4988632654e")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsWorksheetColumnData
{
    /// <summary>
    /// DispId 1 is shared with set_Header because COM treats the two as the propget and propput
    /// halves of one member; the text crosses as a BSTR that the marshaler converts to and from a
    /// managed string.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Header([In()] int column);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void set_Header([In()] int column, [In()][MarshalAs(UnmanagedType.BStr)] string newVal);

    /// <summary>
    /// The enum crosses as a 4-byte integer (I4), so its numeric values must match those the native
    /// side uses.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.I4)]
    _eAnsWorksheetColumnTypes get_Type([In()] int column);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void set_Type([In()] int column, [In()][MarshalAs(UnmanagedType.I4)] _eAnsWorksheetColumnTypes newVal);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.I4)]
    _eWorksheetColumnItems get_TextAlignment([In()] int column);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void set_TextAlignment([In()] int column, [In()][MarshalAs(UnmanagedType.I4)] _eWorksheetColumnItems newVal);

    /// <summary>
    /// Returns a COM collection wrapped in a runtime callable wrapper rather than a managed copy;
    /// the native reference is released when the wrapper is collected or released with
    /// Marshal.ReleaseComObject.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsVARIANTColl get_DropdownItems([In()] int column);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void set_DropdownItems([In()] int column, [In()][MarshalAs(UnmanagedType.Interface)] IAnsVARIANTColl pNewVal);
}

/// <summary>
/// StringTable, ImageList, Disable and AutoRowIncrement have setters only, so their current values
/// cannot be read back through this interface.
/// </summary>
[ComImport()]
[Guid("55720538-4b4f-4103-b4f7-7205b5bfba53")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsWorksheetController
{
    /// <summary>
    /// Both arguments cross as IDispatch pointers, so each object passed must be exposable to COM
    /// through IDispatch.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Init([In()][MarshalAs(UnmanagedType.IDispatch)] object pDispValItf, [MarshalAs(UnmanagedType.IDispatch)] object pDispValCtrl);

    [DispId(2)]
    object StringTable
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        [param: In()]
        set;
    }

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void HandleContextMenu([In()][MarshalAs(UnmanagedType.I4)] _eWorksheetItems item);

    [DispId(4)]
    object ImageList
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: MarshalAs(UnmanagedType.IDispatch)]
        [param: In()]
        set;
    }

    /// <summary>
    /// An unannotated C# bool in a COM interface marshals as VARIANT_BOOL, where true is -1
    /// natively; the other bool members and return values here follow the same rule.
    /// </summary>
    [DispId(5)]
    bool Disable
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In()]
        set;
    }

    [DispId(6)]
    IAnsWorksheetData Data
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    [DispId(7)]
    bool AutoRowIncrement
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In()]
        set;
    }

    /// <summary>
    /// A method rather than a property because the query is keyed by an _eWorksheetItems value,
    /// which crosses as I4.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(8)]
    bool get_CanDoItem([In()][MarshalAs(UnmanagedType.I4)] _eWorksheetItems item);
}

/// <summary>
/// Rows and Columns are read-only here, while cells and their validity flags are read and written
/// by row and column.
/// </summary>
[ComImport()]
[Guid("9bde91da-8d4c-4f54-ace1-36130f0faa88")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsWorksheetData
{
    [DispId(1)]
    int Rows
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    [DispId(2)]
    int Columns
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
    }

    /// <summary>
    /// The VARIANT result (UnmanagedType.Struct) arrives as a boxed .NET value chosen by its type
    /// tag, for example VT_R8 becomes a double and VT_BSTR a string, so callers must check or cast
    /// the type.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Cell([In()] int row, [In()] int col);

    /// <summary>
    /// The managed object's runtime type picks the VARIANT tag sent, for example an int becomes
    /// VT_I4 and null becomes VT_EMPTY.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void set_Cell([In()] int row, [In()] int col, [In()][MarshalAs(UnmanagedType.Struct)] object vData);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    bool get_IsValid([In()] int row, [In()] int col);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void set_IsValid([In()] int row, [In()] int col, [In()] bool newVal);
}

/// <summary>
/// Unlike IAnsWorksheetData, Rows and Columns are settable here, alongside fixed row and column
/// counts, column metadata and per-item permissions.
/// </summary>
[ComImport()]
[Guid("3a58801b-21a6-4a6e-9c63-88c68fa11217")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsWorksheetInitialData
{
    [DispId(1)]
    int Rows
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In()]
        set;
    }

    [DispId(2)]
    int Columns
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In()]
        set;
    }

    [DispId(3)]
    int FixedRows
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In()]
        set;
    }

    [DispId(4)]
    int FixedColumns
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In()]
        set;
    }

    [DispId(5)]
    IAnsWorksheetColumnData ColumnData
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In()]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// Get and set share DispId 6, forming one indexed property keyed by an _eWorksheetItems value,
    /// so each item's permission is read or written separately.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(6)]
    bool get_CanDoItem([In()] _eWorksheetItems item);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void set_CanDoItem([In()] _eWorksheetItems item, [In()] bool newVal);
}

/// <summary>
/// IUnknown-only, so it has no IDispatch path and is reached only through its vtable, which is why
/// its members carry no DispIds.
/// </summary>
[ComImport()]
[Guid("e5a336b7-4947-44bb-acbe-774ded08d579")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnsWorksheetItf
{
    IAnsWorksheetInitialData InitialData
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    IAnsWorksheetData Data
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// The changed value crosses as a VARIANT, with the same type mapping as
    /// IAnsWorksheetData.set_Cell.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void OnChange(int row, int col, [MarshalAs(UnmanagedType.Struct)] object vData);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void HandleEvent([In()][MarshalAs(UnmanagedType.I4)] _eWorksheetItems item, [MarshalAs(UnmanagedType.Struct)] object vData);
}

/// <summary>
/// Each component is a double readable and writable on its own, or all three at once through the
/// array methods.
/// </summary>
[ComImport()]
[Guid("18e5e75a-282d-4933-9a43-da0333ba8031")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsXYZ
{
    [DispId(1)]
    double X
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In()]
        set;
    }

    [DispId(2)]
    double Y
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In()]
        set;
    }

    [DispId(3)]
    double Z
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In()]
        set;
    }

    /// <summary>
    /// The array crosses as a C-style pointer to 3 doubles; SizeConst only sizes native copies, so
    /// the managed array must hold at least 3 elements. Double arrays are blittable and get pinned
    /// rather than copied, so values the native side writes show up in the caller's array without
    /// an [Out] attribute.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void GetAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);

    /// <summary>
    /// Uses the same pointer-to-3-doubles layout as GetAsArray, so the array passed needs at least
    /// 3 elements.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(5)]
    void PutAsArray([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] XYZ);
}

/// <summary>
/// Because it derives from IEnumerable and maps GetEnumerator to COM enumeration, managed code can
/// walk it with foreach.
/// </summary>
[ComImport()]
[Guid("61224fc9-67dd-4c8d-8824-d5ef437f2e7f")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsXYZColl : IEnumerable
{
    [DispId(1)]
    uint Count
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
    }

    /// <summary>
    /// DispId 0 is DISPID_VALUE, making this the default member late-bound callers reach as
    /// coll(n); whether indexing starts at 0 or 1 is decided natively.
    /// </summary>
    [DispId(0)]
    IAnsXYZ this[[In()] uint lNum]
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the native IEnumVARIANT as a managed
    /// IEnumerator, and new replaces IEnumerable.GetEnumerator so foreach goes through this COM
    /// path.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In()][MarshalAs(UnmanagedType.Interface)] IAnsXYZ piParam);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Clear();
}

/// <summary>
/// Both path arguments cross as BSTRs, converted from managed strings by the marshaler.
/// </summary>
[ComImport()]
[Guid("ba4dbd47-1844-40ac-8143-5cb83ad73c1e")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsZPack
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Open([MarshalAs(UnmanagedType.BStr)] string bsPackFile);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In()][MarshalAs(UnmanagedType.BStr)] string bsFile);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Close();
}

[ComImport()]
[Guid("14ca7f26-1b69-4beb-aaa8-360c8bd078cd")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsZUnpack
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Open([In()][MarshalAs(UnmanagedType.BStr)] string bsPackFile);

    /// <summary>
    /// Read-only here; it returns a COM collection of BSTR values rather than a managed array.
    /// </summary>
    [DispId(2)]
    IAnsBSTRColl Contents
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
    }

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Restore([In()][MarshalAs(UnmanagedType.BStr)] string bsFile);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Close();
}

/// <summary>
/// Follows the COM enumerator shape of Next, Skip, Reset and Clone. With PreserveSig off, a failing
/// HRESULT throws COMException, but S_FALSE is a success code and throws nothing, so the end of the
/// sequence is seen only through pcFetched.
/// </summary>
[ComImport()]
[Guid("f3ed7127-79b5-4eac-96be-5ac7ce43e7ab")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumAnsReferences
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsReference piNext, out uint pcFetched);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Skip([In()] uint ulNum);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Reset();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsReferences pEnum);
}

/// <summary>
/// Same enumerator shape and HRESULT handling as IEnumAnsReferences, yielding IAnsTransform
/// objects.
/// </summary>
[ComImport()]
[Guid("f7cecf77-6381-4787-9b6f-20e77d5195a3")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumAnsTransforms
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsTransform piNext, out uint pcFetched);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Skip([In()] uint ulNum);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Reset();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumAnsTransforms pEnum);
}

/// <summary>
/// Same enumerator shape and HRESULT handling as IEnumAnsReferences, yielding IProximityPair
/// objects.
/// </summary>
[ComImport()]
[Guid("5f42b34c-9257-4a6d-884e-c7ad02decfcd")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IEnumProximityPairs
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void Next([In()] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IProximityPair pdVals, out uint pcFetched);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Skip([In()] uint ulNum);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Reset();

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clone([MarshalAs(UnmanagedType.Interface)] out IEnumProximityPairs ppEnumSels);
}

/// <summary>
/// The pointer comes back as a bare IntPtr with no conversion or lifetime handling by the
/// marshaler, so what it points to and who frees it are up to the native implementation.
/// </summary>
[ComImport()]
[Guid("1e4a7a9b-ea58-4692-8240-c2a078df32bc")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IHasDSStream
{
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void GetDSStreamAsLONG(out IntPtr pSt);
}

/// <summary>
/// Function pointers cross as bare IntPtr values, and the marshaler neither converts them nor keeps
/// them alive.
/// </summary>
[ComImport()]
[Guid("4e86e3c3-cd54-4a4e-a764-f1bd37f0ee7c")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface INoMarshalAnsDelegate
{
    /// <summary>
    /// If the pointer comes from Marshal.GetFunctionPointerForDelegate, the delegate must stay
    /// referenced until RemoveCFncPtr, because the raw pointer does not keep the garbage collector
    /// from reclaiming it.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void AddCFncPtr([In()] IntPtr fncPtr);

    [MethodImplAttribute(MethodImplOptions.InternalCall)]
    void RemoveCFncPtr([In()] IntPtr fncPtr);
}
