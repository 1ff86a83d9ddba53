/*
 * Declares managed views of COM interfaces so .NET code can call objects implemented in native
 * code. They cover references with ids and stream persistence, collections of references,
 * transforms, unsigned integers, integer pairs and VARIANTs, tensors and transforms addressed by
 * row and column, transformable coordinate systems, and a singleton registry. Every interface is
 * marked ComImport with a fixed Guid, so the runtime obtains it by casting a COM object, which
 * triggers QueryInterface. Dual interfaces can be called through the vtable or late-bound through
 * IDispatch by DispId, while IUnknown ones are reached only through the vtable. The types refer to
 * one another; for example, transforms return IAnsXYZ and coordinate systems expose transform
 * collections.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// For a ComImport interface, the order in which members are declared sets the vtable slots the
    /// runtime calls, so these members must stay in native order even though their DispIds are not
    /// sequential. Inserting, removing or reordering a member shifts every later slot and makes
    /// calls land on the wrong native method. A Guid that does not match the native interface makes
    /// the cast fail with InvalidCastException.
    /// </summary>
    [ComImport, Guid("a8c14aa7-2d75-4cec-9ec7-30858bf608d0"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsReference
    {
        /// <summary>
        /// SaveData and LoadData both take the stream as an interface pointer, so what is written
        /// or read is decided entirely by the native implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SaveData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void LoadData([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);
        /// <summary>
        /// Clone is declared before the properties, so its vtable slot comes ahead of theirs
        /// despite its higher DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsReference Clone();
        /// <summary>
        /// Each settable property has a get and a put accessor that share one DispId, which
        /// IDispatch tells apart as property-get versus property-put. Version below has only a
        /// getter, so managed code cannot assign it.
        /// </summary>
        [DispId(1)]
        uint PartId { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        uint GeomReferenceId { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        [DispId(3)]
        uint GeomReferenceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        [DispId(4)]
        uint Version { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        [DispId(9)]
        uint SecondaryId { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
    }

    [ComImport, Guid("19e5441d-4d2f-4eef-9eb3-b9645f0226c3"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsReferenceColl : IEnumerable
    {
        /// <summary>
        /// Unlike the transform and VARIANT collections, this one declares only adding and cloning,
        /// with no removal or clearing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void AddReference([MarshalAs(UnmanagedType.Interface)] IAnsReference piReference);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsReferenceColl Clone();
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound callers can index the
        /// collection directly. The index is unsigned, so a negative value cannot be passed.
        /// </summary>
        [DispId(0)]
        IAnsReference this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator so foreach works, and it is named by full assembly name,
        /// so that assembly must be loadable at run time. The new modifier gives this interface its
        /// own GetEnumerator slot instead of reusing IEnumerable's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Derives from IUnknown only, so there is no IDispatch access and calls go through the vtable
    /// alone.
    /// </summary>
    [ComImport, Guid("ccb51a70-0c5e-49ea-9926-27ce8236aac6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsSingletonContainer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TerminateSingleton();
    }

    [ComImport, Guid("49edb81f-9350-4190-ba9c-3710c351328c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsSingletonManager
    {
        /// <summary>
        /// The Guid is passed by reference with In only, so native code receives a pointer to the
        /// caller's Guid and no changes are copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSingleton([In, MarshalAs(UnmanagedType.Interface)] IAnsSingletonContainer pIAnsSingletonContainer, [In] ref Guid pclsid);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void TermSingletons();
    }

    [ComImport, Guid("6878aff6-b863-4b5f-aa10-d735fa39b35e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsTensor
    {
        /// <summary>
        /// get_At and set_At share DispId 1, so through IDispatch they form one property At indexed
        /// by row and col. In the vtable they remain two separate slots in this order. The indices
        /// are signed ints, and any range check happens on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        double get_At([In] int row, [In] int col);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void set_At([In] int row, [In] int col, [In] double newVal);
        [DispId(2)]
        bool Symmetric { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    }

    [ComImport, Guid("db255cdf-7ab1-416b-96b1-5bd7cac81de8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsTransform
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        double get_At([In] int row, [In] int col);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void set_At([In] int row, [In] int col, [In] double newVal);
        /// <summary>
        /// The transformed point comes back as a new IAnsXYZ interface rather than through out
        /// parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsXYZ TransformXYZ([In] double dX, [In] double dY, [In] double dZ, [In] bool bUseTranslation);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransform PreMultiply([In, MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransform PostMultiply([In, MarshalAs(UnmanagedType.Interface)] IAnsTransform piOther);
        /// <summary>
        /// UnmanagedType.Struct marshals vtVal as a VARIANT, so any value convertible to a VARIANT
        /// can be passed. GetSimpleTransform returns the same three values through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void InitSimpleTransform([In] eAnsTransformType eType, [In] eAnsCSysData eAxis, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void GetSimpleTransform(out eAnsTransformType eType, out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Struct)] out object vtVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransform Clone();
        /// <summary>
        /// Doubles is declared last, so its vtable slot follows Clone even though its DispId is 2.
        /// </summary>
        [DispId(2)]
        IAnsDoubleColl Doubles { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("ef18eb9e-5bbf-4aa2-87c9-d8566d6d95fd"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsTransformColl : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void AddTransform([MarshalAs(UnmanagedType.Interface)] IAnsTransform piReference);
        /// <summary>
        /// RemoveAt takes an unsigned index, and Clear takes no arguments. Both keep the slots that
        /// follow AddTransform in declaration order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void RemoveAt([In] uint ulItemIdx);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Clear();
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        IAnsTransform this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("1a7f2bc4-d301-4958-a4d7-86f3cf70d209"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsTransformIUO
    {
        /// <summary>
        /// This interface is IUnknown-only, so its DispId attributes play no part in dispatch. Each
        /// array is declared with SizeConst 0x10, which is 16 doubles. The Get methods mark the
        /// array In and Out so native code can fill the caller's buffer, and the Put methods pass
        /// it in only, so callers should supply 16 elements.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAsArray([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void PutAsArray([In, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAs2DArray([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void PutAs2DArray([In, MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] Array);
    }

    [ComImport, Guid("956f3f85-45e8-473d-a9ce-9c0af95c8533"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsTransformableCoordinateSystem
    {
        /// <summary>
        /// BaseCoordinateSystem is settable, whereas TransformedCoordinateSystem and Transforms are
        /// read-only. Changes to the transforms therefore go through the returned collection, not
        /// by assigning a new one.
        /// </summary>
        [DispId(1)]
        IAnsCoordinateSystem BaseCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(2)]
        IAnsCoordinateSystem TransformedCoordinateSystem { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(3)]
        IAnsTransformColl Transforms { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The count of transforms to apply is an unsigned int, and the result comes back as a
        /// separate IAnsCoordinateSystem interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem TransformCoordinateSystem([In] uint iNumTransformsToApply);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsTransformableCoordinateSystem Clone();
    }

    [ComImport, Guid("25139f99-7d97-4090-878c-e5ff28a946b6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsUINTColl : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In] uint iNewVal);
        /// <summary>
        /// Because get_FindItem is declared as a method rather than a property, managed callers
        /// invoke it as get_FindItem(value). Its parameter is a uint despite the name bszItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        uint get_FindItem([In] uint bszItem);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Unlike the interface-valued collections, this indexer also has a setter, so elements can
        /// be replaced in place by index.
        /// </summary>
        [DispId(0)]
        uint this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("3364cb68-f224-455b-ae3f-0bd3dbde4565"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsUINTUINTPair
    {
        [DispId(1)]
        uint Key { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        [DispId(2)]
        uint Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
    }

    [ComImport, Guid("fdc1e881-ef91-405a-a4e7-e9288a1b0c47"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsUINTUINTPairColl : IEnumerable
    {
        /// <summary>
        /// Items are added as IAnsUINTUINTPair interfaces, so each pair object must already be
        /// created before it is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTUINTPair piPart);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Clear();
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        IAnsUINTUINTPair this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport, Guid("abcbd11e-e7da-4759-a7bb-fa9980e2f30e"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsVARIANTColl : IEnumerable
    {
        /// <summary>
        /// Values are marshaled as VARIANTs, so Add, Modify, Insert and the indexer accept any
        /// object the interop marshaler can convert to a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Struct)] object iNewVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void RemoveAt(uint Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        [DispId(0)]
        object this[[In] uint lNum] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// Modify and Insert both take an index and a VARIANT value, alongside the settable
        /// indexer. Like every member, they must keep their declared order to match the vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Modify([In] uint index, [In, MarshalAs(UnmanagedType.Struct)] object vntValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void Insert([In] uint index, [In, MarshalAs(UnmanagedType.Struct)] object vntValue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
