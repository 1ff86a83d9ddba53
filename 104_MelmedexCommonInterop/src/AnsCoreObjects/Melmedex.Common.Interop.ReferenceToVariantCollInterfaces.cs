/*
 * Declares managed views of COM interfaces for part and geometry references, singleton management,
 * tensors, transforms and several typed collections, so .NET code can call natively implemented
 * objects through runtime callable wrappers. Each interface is marked ComImport with a fixed Guid,
 * and its member declaration order sets its vtable slots, so members must not be reordered,
 * inserted or removed unless the native definition changes to match. Dual interfaces also carry
 * DispIds for late-bound IDispatch callers. The collection interfaces share a pattern: a read-only
 * Count, a DispId 0 indexer, a DispId -4 enumerator, and Add or Clear methods. No member uses
 * PreserveSig, so a failed HRESULT surfaces as a .NET exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace Melmedex.Common.Interop.AnsCoreObjects
{
  /// <summary>
  /// Early-bound calls bind by vtable slot in declaration order. The DispIds here are not in that
  /// order: Clone has 6 but follows LoadData's 8. Only late-bound callers use the DispIds.
  /// </summary>
  [Guid("019fa8b4-0d60-4b42-8173-c497965d5d0f")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsReference
  {
    /// <summary>
    /// Each get/set pair shares one DispId, matching the COM propget and propput entries of a
    /// single property; the setter value travels inward only.
    /// </summary>
    [DispId(1)]
    uint PartId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

    [DispId(2)]
    uint GeomReferenceId { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

    [DispId(3)]
    uint GeomReferenceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }

    /// <summary>
    /// Version has only a getter, so it has no propput slot.
    /// </summary>
    [DispId(4)]
    uint Version { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

    /// <summary>
    /// The stream is marshaled as a COM interface pointer; a managed object that is not a COM
    /// wrapper would be exposed to native code through a COM-callable wrapper.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void SaveData([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    void LoadData([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

    /// <summary>
    /// The result arrives as an interface pointer and is wrapped in its own runtime callable
    /// wrapper.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsReference Clone();

    /// <summary>
    /// SecondaryId is declared last, so its accessors take the final vtable slots.
    /// </summary>
    [DispId(9)]
    uint SecondaryId { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
  }

  /// <summary>
  /// Derives from IEnumerable so a foreach over it walks the native enumerator.
  /// </summary>
  [Guid("9bc57b5b-f035-446d-b9a2-e16b0f839b26")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsReferenceColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddReference([MarshalAs(UnmanagedType.Interface)] IAnsReference piReference);

    /// <summary>
    /// DispId 0 makes the indexer the default member for late-bound callers; the index is unsigned,
    /// so negative positions cannot be expressed.
    /// </summary>
    [DispId(0)]
    IAnsReference this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// DispId -4 is the standard new-enumerator id. The custom marshaler turns the returned
    /// IEnumVARIANT into an IEnumerator, and the new keyword hides the inherited IEnumerable method
    /// so that this slot is the one called.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new System.Collections.IEnumerator GetEnumerator();

    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsReferenceColl Clone();
  }

  /// <summary>
  /// IUnknown-only, so it has no IDispatch support and is reachable only through early-bound calls.
  /// </summary>
  [Guid("46f64b7e-927e-4978-91ba-94e78967f55c")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsSingletonContainer
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void TerminateSingleton();
  }

  [Guid("4a7a2c17-a086-4088-ae4d-f9e3e31c16e9")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsSingletonManager
  {
    /// <summary>
    /// The class id is passed by reference and marked In, so the native side receives a pointer to
    /// the caller's Guid without writing back to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddSingleton([In] [MarshalAs(UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [In] ref Guid pclsid);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void TermSingletons();
  }

  [Guid("1399b270-df90-4eca-b8de-f4d1faad1852")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsTensor
  {
    /// <summary>
    /// get_At and set_At share DispId 1, forming one COM property with row and column parameters;
    /// C# cannot declare such a property, so its accessors appear as two methods in
    /// getter-then-setter slot order.
    /// </summary>
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_At([In] int row, [In] int col);

    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_At([In] int row, [In] int col, [In] double newVal);

    /// <summary>
    /// On a COM interface, bool is marshaled as VARIANT_BOOL by default, so true travels as -1.
    /// </summary>
    [DispId(2)]
    bool Symmetric { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
  }

  [Guid("165b18b5-5953-4835-9f83-023af1434f34")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsTransform
  {
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_At([In] int row, [In] int col);

    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_At([In] int row, [In] int col, [In] double newVal);

    /// <summary>
    /// Read-only property handing back a double collection interface.
    /// </summary>
    [DispId(2)]
    IAnsDoubleColl Doubles { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Takes a point as three doubles and returns the result as a separate XYZ interface; the flag
    /// is marshaled as VARIANT_BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsXYZ TransformXYZ([In] double dX, [In] double dY, [In] double dZ, [In] bool bUseTranslation);

    /// <summary>
    /// Both multiply methods take another transform and return an interface result rather than
    /// changing an argument. They differ only in DispId and slot, so swapping their declarations
    /// would swap which native method each name calls.
    /// </summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsTransform PreMultiply([In] [MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    IAnsTransform PostMultiply([In] [MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);

    /// <summary>
    /// The value is passed as a VARIANT: a boxed double becomes VT_R8 and null becomes VT_EMPTY.
    /// GetSimpleTransform returns the same three parts through out parameters.
    /// </summary>
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InitSimpleTransform([In] eAnsTransformType eType, [In] eAnsCSysData eAxis, [In] [MarshalAs(UnmanagedType.Struct)] object vtVal);

    /// <summary>
    /// The out VARIANT comes back as an object whose runtime type follows its VARTYPE.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Struct)] out object vtVal);

    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsTransform Clone();
  }

  [Guid("05d2d4b1-720a-4e88-b7f0-260e6747c2ec")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsTransformColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void AddTransform([MarshalAs(UnmanagedType.Interface)] IAnsTransform piReference);

    [DispId(0)]
    IAnsTransform this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    new System.Collections.IEnumerator GetEnumerator();

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();

    /// <summary>
    /// The DispIds 7 and 10 do not follow on from the others; early-bound calls through this
    /// interface depend only on vtable order.
    /// </summary>
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveAt([In] uint ulItemIdx);
  }

  /// <summary>
  /// IUnknown-only, so the DispIds on its methods are not used for dispatch; calls go by slot
  /// order.
  /// </summary>
  [Guid("b494ca4f-6cbd-4b5f-933b-e173d9cf136e")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IAnsTransformIUO
  {
    /// <summary>
    /// A blittable double array is pinned and written in place, and In, Out makes the results
    /// visible to the caller; pass an array with at least the 16 elements SizeConst declares.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void GetAsArray([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

    /// <summary>
    /// The AsArray and As2DArray pairs have identical managed signatures but are separate native
    /// slots, so mixing them up still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void PutAsArray([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void GetAs2DArray([In, Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void PutAs2DArray([In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 16)] double[] Array);
  }

  [Guid("80d6e6c7-3f46-475f-beb5-87cc1b823dc9")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsTransformableCoordinateSystem
  {
    /// <summary>
    /// BaseCoordinateSystem is read-write, while TransformedCoordinateSystem and Transforms are
    /// read-only; Transforms returns the IAnsTransformColl declared above.
    /// </summary>
    [DispId(1)]
    IAnsCoordinateSystem BaseCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(2)]
    IAnsCoordinateSystem TransformedCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(3)]
    IAnsTransformColl Transforms { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// The count is unsigned, so zero is the smallest value that can be passed.
    /// </summary>
    [DispId(4)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    IAnsCoordinateSystem TransformCoordinateSystem([In] uint iNumTransformsToApply);

    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsTransformableCoordinateSystem Clone();
  }

  [Guid("5535b5ca-7a21-4597-8ae4-8f6e9583214b")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsUINTColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    /// <summary>
    /// Unlike the reference and transform collections, this indexer has a setter, so an item can be
    /// replaced in place by position.
    /// </summary>
    [DispId(0)]
    uint this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] set; }

    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In] uint iNewVal);

    /// <summary>
    /// get_FindItem is a parameterized property getter under DispId 3 that takes and returns uint
    /// values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    uint get_FindItem([In] uint bszItem);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Clear();
  }

  [Guid("344b95c4-7552-4dfc-b9d8-017d10c66057")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsUINTUINTPair
  {
    /// <summary>
    /// Key and Value are both read-write uint properties; IAnsUINTUINTPairColl below holds objects
    /// of this type.
    /// </summary>
    [DispId(1)]
    uint Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }

    [DispId(2)]
    uint Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
  }

  [Guid("02058068-72a5-44fd-b39a-b07f52a0d5f6")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsUINTUINTPairColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    /// <summary>
    /// The indexer is get-only; items enter through Add and are removed through Clear.
    /// </summary>
    [DispId(0)]
    IAnsUINTUINTPair this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new System.Collections.IEnumerator GetEnumerator();

    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Clear();
  }

  [Guid("301330f8-a4a7-4a14-8dde-4eca1918a50f")]
  [ComImport()]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsVARIANTColl : System.Collections.IEnumerable
  {
    [DispId(1)]
    uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

    /// <summary>
    /// Items are VARIANTs: setting a boxed int stores VT_I4 and a string stores VT_BSTR, and
    /// reading returns a boxed value whose type follows the stored VARTYPE.
    /// </summary>
    [DispId(0)]
    object this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }

    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    new System.Collections.IEnumerator GetEnumerator();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void Add([In] [MarshalAs(UnmanagedType.Struct)] object iNewVal);

    /// <summary>
    /// The parameter has no explicit In attribute, but a by-value uint is input-only either way.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveAt(uint Index);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    void Clear();

    /// <summary>
    /// Modify and the indexer setter are separate native entries, at DispIds 5 and 0; both Modify
    /// and Insert take a position and a VARIANT.
    /// </summary>
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Modify([In] uint index, [In] [MarshalAs(UnmanagedType.Struct)] object vntValue);

    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Insert([In] uint index, [In] [MarshalAs(UnmanagedType.Struct)] object vntValue);
  }
}
