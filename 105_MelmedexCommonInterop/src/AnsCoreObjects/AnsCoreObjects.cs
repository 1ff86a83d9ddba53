/*
 * Declares managed views of native COM interfaces: a collection of coordinate systems, one
 * coordinate system's transform and alignment data, a callback list, a collection of doubles, and
 * a family of typed enumerators. Each interface is tied by its Guid to a native interface, and
 * early-bound calls go through the object's vtable in member declaration order, so members must
 * not be reordered, inserted or removed. Dual interfaces also carry DispId numbers for late-bound
 * IDispatch callers. A failing HRESULT from any of these methods surfaces in .NET as an exception
 * rather than a return value.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface, so its vtable order serves early-bound callers and its DispId numbers serve
    /// IDispatch callers; both must stay in step with the native type. Items are read through the
    /// get_Item method, which takes a uint position, rather than through a C# indexer.
    /// </summary>
    [ComImport]
    [Guid("669cc549-37f3-447e-abef-8544df3a30d1")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCoordinateSystemColl {

        [DispId(1)]
        uint Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// The index is a 32-bit unsigned value, so a C# int must be cast explicitly, and no
        /// managed code checks it against Count before the call reaches the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem get_Item([In] uint lIdx);

        [DispId(3)]
        uint Id {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        [DispId(4)]
        string Label {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Add, Remove and GetCoordinateSystemByName pass IAnsCoordinateSystem instances and BSTR
        /// names across the boundary; a null .NET string goes across as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Clear();

        /// <summary>
        /// Removal is offered by interface reference, by position (RemoveAt) and by uint ID
        /// (RemoveByID); the ID form takes the same uint type as the Id property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void RemoveAt([In] uint ulItemIdx);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsCoordinateSystem GetCoordinateSystemByName([In, MarshalAs(UnmanagedType.BStr)] string bsFrameName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void RemoveByID([In] uint ulFrameID);
    }

    /// <summary>
    /// IUnknown-only interface: it has no IDispatch support, so it is reachable only through
    /// early-bound vtable calls, and the member order below is the native vtable layout.
    /// </summary>
    [ComImport]
    [Guid("2426c31d-b80a-499c-bd4f-e0aa0d470c52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsCoordinateSystemIUO {

        /// <summary>
        /// Marked [Out] only: the caller allocates a 16-element double array, nothing from it is
        /// sent in, and the 16 values written natively are copied back into that array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetTransform([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] pdCSys);

        /// <summary>
        /// The 16 doubles travel one way only; whatever the native side does to the buffer is not
        /// copied back into the managed array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTransform([In, MarshalAs(UnmanagedType.LPArray, SizeConst=16)] double[] pdCSys);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutOrigin([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);

        /// <summary>
        /// Unlike GetTransform this array is [In, Out], so the caller's three values are sent in
        /// and the results copied back into the same 3-element array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOrigin([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdOrigin);

        /// <summary>
        /// Each direction setter sends exactly three doubles, like PutOrigin.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutXDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdXDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutYDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdYDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutZDirection([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pdZDirection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginReferences([MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// The axis enum arrives as its underlying integer and the reference collection as a
        /// runtime callable wrapper, both through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxialReferences(out eAnsCSysData eAxis, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// Origin, first-axis and last-axis data share one shape, an alignment type, an IAnsXYZ
        /// vector and an IAnsReferenceColl, and each has a Set form taking them in and a Get form
        /// returning all three as out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetOriginData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetOriginData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFirstAxis([In] eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxis(out eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLastAxis([In] eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxis(out eAnsCSysData dataItem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetFirstAxisData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetFirstAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLastAxisData([In] eAnsCSysAlignType alignType, [In, MarshalAs(UnmanagedType.Interface)] IAnsXYZ pVector, [In, MarshalAs(UnmanagedType.Interface)] IAnsReferenceColl piRefs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetLastAxisData(out eAnsCSysAlignType alignType, [MarshalAs(UnmanagedType.Interface)] out IAnsXYZ pVector, [MarshalAs(UnmanagedType.Interface)] out IAnsReferenceColl piRefs);

        /// <summary>
        /// GetAxesCollinear and the two Flip properties use the default COM mapping for bool, a
        /// 2-byte VARIANT_BOOL, not a 4-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetAxesCollinear();

        bool FlipFirstAxis {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        bool FlipLastAxis {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Dual interface for a list of callbacks: Fire passes a sender and an argument object, other
    /// IAnsDelegate instances can be added, removed or cleared, and targets are bound either as an
    /// IDispatch object with a method name or as a raw function pointer.
    /// </summary>
    [ComImport]
    [Guid("81dbc1db-b68e-4fb5-922f-a00c8dc080ef")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDelegate {

        /// <summary>
        /// Both arguments go across as plain IUnknown pointers, so any COM-visible object may be
        /// passed, and a null reference becomes a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire([MarshalAs(UnmanagedType.IUnknown)] object pSender, [MarshalAs(UnmanagedType.IUnknown)] object pArgs);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDelegate pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Remove([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDelegate pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clear();

        /// <summary>
        /// The target must support IDispatch because it is marshaled as that interface; the method
        /// name travels alongside it as a BSTR. RemoveCOM takes the same target-and-name pair as
        /// AddCOM and Init.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void Init([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        /// <summary>
        /// The IntPtr crosses as a raw pointer-sized value with no conversion; if it comes from
        /// Marshal.GetFunctionPointerForDelegate, that delegate must stay reachable as long as
        /// native code may call it, or the collector can reclaim it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void InitC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        void InitCPP(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        void AddCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        void AddC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        void AddCPP(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        void RemoveCOM([MarshalAs(UnmanagedType.IDispatch)] object pTarget, [MarshalAs(UnmanagedType.BStr)] string bsMethodName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void RemoveC(IntPtr fncPtr);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void RemoveCPP(IntPtr fncPtr);
    }

    /// <summary>
    /// Inherits IEnumerable so that foreach works over the collection from C#.
    /// </summary>
    [ComImport]
    [Guid("feaa752c-4301-4a44-838e-a1168a81d297")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsDoubleColl : System.Collections.IEnumerable {

        [DispId(1)]
        uint Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 makes this indexer the default member, so late-bound callers can index the
        /// object directly; the index is a uint.
        /// </summary>
        [DispId(0)]
        double this[[In] uint lNum] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the native
        /// IEnumVARIANT as a .NET IEnumerator, and the strong-name string must resolve to that
        /// framework assembly at run time. The new modifier hides IEnumerable.GetEnumerator so that
        /// foreach over this interface binds here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Add([In] double dNewVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Clear();

        /// <summary>
        /// Searches by a double value and returns a uint; how doubles are compared, and what comes
        /// back for a value not present, is decided by the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        uint get_FindItem([In] double bszItem);
    }

    /// <summary>
    /// The IAnsEnum interfaces from here down share one Next, Skip, Reset, Clone pattern over
    /// IUnknown, and their DispId values play no part in vtable calls. Next has a single out slot
    /// for the element and a second out value for the count actually fetched. The usual
    /// end-of-sequence S_FALSE is a success code and raises no exception, so the fetched count is
    /// the only end signal.
    /// </summary>
    [ComImport]
    [Guid("330b49ce-7594-4892-99a3-9910d6725a15")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumBSTRVARIANTPairs {

        /// <summary>
        /// The pair comes back as one IAnsBSTRVARIANTPair wrapper in the single out slot, with
        /// pcFetch holding how many were fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsBSTRVARIANTPair piPair, out uint pcFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        /// <summary>
        /// Clone returns the new enumerator through an out parameter of the same interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRVARIANTPairs pEnumPairs);
    }

    [ComImport]
    [Guid("7471ecdf-8cc9-4ba4-97ef-157ca91400cb")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumBSTRs {

        /// <summary>
        /// The BSTR is converted to a .NET string and the marshaler frees the native copy, so the
        /// caller does not free it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.BStr)] out string pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumBSTRs ppEnumBSTRs);
    }

    [ComImport]
    [Guid("97319cdf-e573-4fdd-ae11-6e994f309958")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumDoubles {

        /// <summary>
        /// Doubles come back as a plain 8-byte value through the single out slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, out double pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumDoubles ppEnumDbls);
    }

    [ComImport]
    [Guid("6c2332e6-5805-492b-b21b-1cbef08728da")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumIDisps {

        /// <summary>
        /// The object arrives as an IDispatch-based runtime callable wrapper, so late-bound calls
        /// on it work from C# dynamic code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.IDispatch)] out object pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumIDisps ppVals);
    }

    [ComImport]
    [Guid("17385f5a-c6a7-4429-b24d-781ace754c74")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumInts {

        /// <summary>
        /// Signed int elements here, unlike IAnsEnumUINTs further down, which yields uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, out int pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumInts ppEnumInts);
    }

    [ComImport]
    [Guid("531d5b0a-98bb-4a0f-846e-81a255861c1a")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumLegendRules {

        /// <summary>
        /// Each legend rule comes back as an IAnsLegendRule wrapper through the out slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsLegendRule pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumLegendRules ppEnumLegendRules);
    }

    [ComImport]
    [Guid("01513515-f929-4e7d-8f5e-503896f1fe17")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumUINTUINTPairs {

        /// <summary>
        /// Each pair comes back as one IAnsUINTUINTPair wrapper, with pcFetch counting the pairs
        /// fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTUINTPair piPair, out uint pcFetch);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTUINTPairs pEnumPairs);
    }

    [ComImport]
    [Guid("1e381435-b50d-47f0-a0a8-06cceedfb993")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsEnumUINTs {

        /// <summary>
        /// Same shape as IAnsEnumInts but unsigned, so values above int.MaxValue keep their full
        /// range.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Next([In] uint ulNum, out uint pdVals, out uint pcFetched);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Skip([In] uint ulNum);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumUINTs ppEnumUINTs);
    }
}
