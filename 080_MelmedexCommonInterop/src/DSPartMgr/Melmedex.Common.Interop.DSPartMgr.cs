/*
 * Declares managed views of COM interfaces so .NET code can call native collection, enumerator,
 * color-attribute and named-selection objects through runtime-callable wrappers. Twelve enumerator
 * interfaces share one Next/Skip/Reset/Clone shape, each yielding a different element interface.
 * The two collections expose a count, indexed access and Add/Remove/Clear, and the color-attribute
 * container hands out its collection, whose indexer yields the attribute objects. No member has a
 * managed body: every one is InternalCall, so the runtime forwards each call to the wrapped native
 * object, and the order of members inside each interface fixes its vtable layout.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because this interface derives only from IUnknown, callers bind through the vtable and not
    /// through the DispId values. The slots follow declaration order with Count's getter first, so
    /// inserting or reordering members here would call the wrong native method.
    /// </summary>
    [ComImport, Guid("0169a3ef-5770-419a-bd90-ec47d723dac3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmComponentColl
    {
        /// <summary>
        /// Count is a uint, so an expression such as Count - 1 on a count of zero wraps to
        /// 4294967295 in an unchecked context instead of giving -1.
        /// </summary>
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Item access is an explicit get_Item method rather than an indexer, so C# callers write
        /// coll.get_Item(i) with a uint index, and the returned pointer is wrapped as an
        /// IPmComponent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)]
        IPmComponent get_Item([In] uint uiNum);
        /// <summary>
        /// Add and Remove pass the component as an interface pointer marked [In], so nothing is
        /// marshaled back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmComponent piComp);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void Clear();
    }

    /// <summary>
    /// The enumerators in this namespace mirror the standard COM IEnum method set of Next, Skip,
    /// Reset and Clone, here with IPmAssembly as the element type.
    /// </summary>
    [ComImport, Guid("64d510cb-c756-4136-8879-1eb7a8ad82e3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {
        /// <summary>
        /// Because the HRESULT is not preserved, a failure code surfaces as an exception and a
        /// success code such as S_FALSE is discarded. The end of the sequence can therefore only be
        /// read from puiFetched, which the runtime fills along with the wrapper it builds for
        /// ppiAsm.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly ppiAsm, out uint puiFetched);
        /// <summary>
        /// Skip takes an unsigned count, so a backward step cannot be expressed; Reset is the only
        /// way to rewind.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        /// <summary>
        /// Clone returns a second enumerator through an out parameter; in the IEnum pattern the
        /// copy then advances independently of this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAssemblies ppiEnumAssemblies);
    }

    /// <summary>
    /// Yields IPmAttribute elements. Like every IUnknown-based interface here, its Next, Skip,
    /// Reset, Clone order must match the native vtable.
    /// </summary>
    [ComImport, Guid("a2a86e80-093e-4c19-b345-4111882dfa75"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAttributes
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmAttribute ppiParams, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumAttributes ppiEnumParams);
    }

    /// <summary>
    /// Yields IPmColorAttributeCOM elements, a separate interface from the IPmExtColorAttributeCOM
    /// handed out by the extended color enumerator.
    /// </summary>
    [ComImport, Guid("86ac7579-b7cd-4205-ad96-5cddda71e256"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumColorAttributeCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmColorAttributeCOM ppiParams, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumColorAttributeCOM ppiEnumParams);
    }

    /// <summary>
    /// Yields the same IPmComponent type that IPmComponentColl stores, so elements from either can
    /// be passed to IPmComponentColl.Add or Remove.
    /// </summary>
    [ComImport, Guid("87d23205-eac0-4a88-b218-2e9b1593c60d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumComponents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmComponent ppiComps, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumComponents ppiEnumComps);
    }

    /// <summary>
    /// Yields IPmExtColorAttributeCOM, the type also returned by the collection indexer and by the
    /// container lookups below.
    /// </summary>
    [ComImport, Guid("72a341fa-4c9c-40eb-8059-7b083912628e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumExtColorAttributeCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmExtColorAttributeCOM ppiParams, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumExtColorAttributeCOM ppiEnumParams);
    }

    /// <summary>
    /// Yields IPmNamedSelectionCOM, while IPmEnumNamedSelections yields IPmNamedSelection; the two
    /// element types are distinct interfaces and are not interchangeable.
    /// </summary>
    [ComImport, Guid("c0b62070-1d9e-44a1-89ad-97266f24db8a"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelectionCOM
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelectionCOM ppiParams, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelectionCOM ppiEnumParams);
    }

    [ComImport, Guid("7dfb5e8b-4851-4d45-82f4-cdcc821a3474"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelections
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmNamedSelection ppiVals, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumNamedSelections ppiEnumSels);
    }

    /// <summary>
    /// Yields IPmParameter elements through the same four-slot enumerator layout.
    /// </summary>
    [ComImport, Guid("882de896-60a9-4348-9dad-29c60b447006"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParameters
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmParameter ppiParams, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParameters ppiEnumParams);
    }

    /// <summary>
    /// Yields IPmPart elements; its fetched-count parameter is named puiFetch but plays the same
    /// role as puiFetched elsewhere.
    /// </summary>
    [ComImport, Guid("c73a815c-0892-4114-b6aa-77654b2bd572"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParts
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPart ppiPart, out uint puiFetch);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumParts ppiEnumParts);
    }

    /// <summary>
    /// Yields IPmPlane elements through the same four-slot layout.
    /// </summary>
    [ComImport, Guid("c7e74d4a-cc57-41fd-a340-bdca260c99ed"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmPlane ppiPlane, out uint puiFetch);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumPlanes ppiEnumPlanes);
    }

    /// <summary>
    /// Yields IPmProblematicGeometry elements; Clone hands back another
    /// IPmEnumProblematicGeometries.
    /// </summary>
    [ComImport, Guid("ecc60ca1-98d7-40de-9b16-151c3341a7b3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumProblematicGeometries
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmProblematicGeometry ppiVals, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumProblematicGeometries ppiEnumProblematicGeometries);
    }

    /// <summary>
    /// Yields IPmSelection elements.
    /// </summary>
    [ComImport, Guid("dbb60ca1-98d7-40de-9b15-151c3341a7a2"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumSelections
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Next([In] uint uiNum, [MarshalAs(UnmanagedType.Interface)] out IPmSelection ppiVals, out uint puiFetched);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint uiNum);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Reset();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IPmEnumSelections ppiEnumSels);
    }

    /// <summary>
    /// As a dual interface, its vtable begins with the IDispatch methods and then lists these
    /// members in order, while late-bound clients use the DispIds. Both the order and the DispId
    /// values must stay as the native side declares them.
    /// </summary>
    [ComImport, Guid("6d700cbc-beec-4596-a890-ec1a82436f9d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCOM
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// GetColor returns all three channels, each 0 to 255, in one native call through out
        /// bytes. Reading Red, Green and Blue instead costs three separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void GetColor(out byte pucRed, out byte pucGreen, out byte pucBlue);
        [DispId(4)]
        byte Red { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        byte Green { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        byte Blue { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }
    }

    [ComImport, Guid("53ec0695-b1e4-4f31-b712-24129995bc89"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCollCOM : global::System.Collections.IEnumerable
    {
        [DispId(1)]
        uint Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// DispId 0 marks the default member, so late-bound clients can index the collection
        /// directly. C# callers write coll[i] with a uint index.
        /// </summary>
        [DispId(0)]
        IPmExtColorAttributeCOM this[[In] uint uiNum]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard new-enum member. The custom marshaler wraps the native
        /// IEnumVARIANT as a managed IEnumerator, so foreach walks the native enumerator, and this
        /// slot sits between the indexer and Add in the vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Clear();
    }

    [ComImport, Guid("87f7ad7d-09ff-4323-a5a4-65c88083a6ce"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeContainerCOM
    {
        /// <summary>
        /// The name is an [In] BSTR, so the marshaler allocates one for the call and frees it
        /// afterwards. The topology id and the three color bytes are passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] uint uiTopoId, [In] byte ucRed, [In] byte ucGreen, [In] byte ucBlue);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Clear();
        /// <summary>
        /// A null interface pointer from the native side arrives in C# as null rather than as a
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)]
        IPmExtColorAttributeCOM GetColorAttributeFromTopoId([In] uint uiTopoId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void RemoveTopoId([In] uint uiTopoId);

        /// <summary>
        /// Exposes the IPmExtColorAttributeCollCOM declared above; only a getter is declared, so
        /// the collection reference cannot be replaced through this interface.
        /// </summary>
        [DispId(5)]
        IPmExtColorAttributeCollCOM ColorAttributes { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    [ComImport, Guid("26972198-a726-4e71-8f7a-efe3e790456d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection
    {
        /// <summary>
        /// The getter and setter share DispId 1 but take two vtable slots, getter first, and the
        /// setter passes the string as an [In] BSTR.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Both ids go by value with no return value, so the only feedback from this call is an
        /// exception raised for a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void AddSelection([In] uint uiPartId, [In] uint uiTopoId);

        [DispId(3)]
        IPmSelectionColl Selections { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// Dimension is a signed int, unlike the uint counts and ids elsewhere in this namespace,
        /// so negative values are representable.
        /// </summary>
        [DispId(4)]
        int Dimension { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
    }
}
