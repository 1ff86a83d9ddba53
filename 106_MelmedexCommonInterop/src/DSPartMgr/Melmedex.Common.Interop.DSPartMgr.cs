/*
 * Declares managed views of native COM interfaces so that .NET code can call objects living in
 * unmanaged code through the runtime's COM interop layer, with every call forwarded to the native
 * object behind a runtime callable wrapper. The IUnknown-based enumerator interfaces step through
 * IPmPart, IPmPlane, IPmComponent, IPmSelection and attribute references with Next, Skip, Reset
 * and Clone, while the dual interfaces expose named properties, a color attribute container and
 * its collection. A container's ColorAttributes property yields an IPmExtColorAttributeCollCOM
 * whose indexer or enumerator yields IPmExtColorAttributeCOM items, whose TopoIds and color
 * channels can then be read. Binding is by slot position, so the order of members in every
 * interface must match the native layout exactly, and the CS1591 suppression only silences missing
 * XML documentation warnings for these public members.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// Being IUnknown-only, this interface is called purely through the vtable: Count's getter,
    /// get_Item, Add, Remove and Clear take consecutive slots after QueryInterface, AddRef and
    /// Release, and the DispId values have no effect on these calls. Moving a member shifts every
    /// later call onto a different native function. The Guid is the identifier the runtime passes
    /// to QueryInterface when a wrapper is cast to this type, so a wrong value makes that cast
    /// throw InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("486D514E-F2D8-4FC0-89CA-151BBE4AE410")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmComponentColl
    {
        
        /// <summary>
        /// Count is unsigned, so a loop with an int index needs a cast on one side of the
        /// comparison; a Count of zero means no index is valid for get_Item.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            // The get accessor, not the property, is what occupies the vtable slot, at the
            // position where the property is declared.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Declared as a plain method rather than an indexer, so C# callers write get_Item(i). The
        /// uint index cannot be negative; what counts as out of range is decided by the native
        /// object, and a failing HRESULT from it is raised as an exception, such as
        /// ArgumentException for E_INVALIDARG or COMException for codes without a managed mapping.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmComponent get_Item([System.Runtime.InteropServices.InAttribute()] uint lNum);
        
        /// <summary>
        /// MarshalAs Interface passes the native pointer for the IPmComponent interface of the
        /// wrapped object, and In marks the argument as travelling one way only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmComponent piParam);
        
        /// <summary>
        /// The argument is marshaled as in Add, so passing the same wrapper that was given to Add
        /// hands the native side a pointer to the same COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmComponent piAttrib);
        
        /// <summary>
        /// As with the other void members here, a failing HRESULT becomes an exception while any
        /// success code, including one other than S_OK, is discarded.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// The enumerator layout shared by the IPmEnum interfaces below: Next, Skip, Reset and Clone in
    /// that slot order. Because the methods return void without PreserveSig, the status code that
    /// COM enumerators use to signal the end of a sequence never reaches the caller, so the fetched
    /// count is the only sign that elements have run out.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("40f1d718-e474-4763-bf37-a968f9d751e6")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {
        
        /// <summary>
        /// The out parameter holds a single IPmAssembly reference and pcFetched says how many
        /// elements the native side produced; a caller reading one at a time passes 1 and stops
        /// once pcFetched comes back as 0, so a sequence of three elements gives counts of 1, 1, 1
        /// and then 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmAssembly piAsm, out uint pcFetched);
        
        /// <summary>
        /// Moves the position forward by ulNum without marshaling any elements; since the count is
        /// unsigned there is no way to step backward except Reset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        /// <summary>
        /// Returns the position to the start, which is needed before walking the same enumerator a
        /// second time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// In the COM enumerator convention the clone starts at the current position and then moves
        /// independently; its new wrapper holds a native reference until it is collected or
        /// released with Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumAssemblies pEnumAssemblies);
    }

    /// <summary>
    /// Same four-slot enumerator layout, with IPmAttribute as the element type; its Guid differs
    /// from the other enumerators, so a wrapper obtained as one enumerator type cannot be cast to
    /// another unless the native object answers QueryInterface for both.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("831C10D8-20FC-4519-975E-4121F9DB3819")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAttributes
    {
        
        /// <summary>
        /// The returned element is wrapped during return marshaling; if the same native object has
        /// already been seen, the runtime reuses its existing wrapper instead of creating a new
        /// one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmAttribute ppiParams, out uint pcFetched);
        
        /// <summary>
        /// Skip, Reset and Clone here behave as in the other enumerators; only the interface and
        /// element types change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// The clone is typed as IPmEnumAttributes, so it can be used with the same loop code as
        /// the original.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumAttributes ppEnumParams);
    }

    /// <summary>
    /// Enumerator over IPmColorAttributeCOM references, laid out in the same Next, Skip, Reset,
    /// Clone slot order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("86ac7579-b7cd-4205-ad96-5cddda71e256")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumColorAttributeCOM
    {
        
        /// <summary>
        /// One IPmColorAttributeCOM reference per out slot; pcFetched of 0 marks the end, as the
        /// end-of-sequence status code is not returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmColorAttributeCOM ppiParams, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Cloning yields a separate IPmEnumColorAttributeCOM wrapper with its own native
        /// reference.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumColorAttributeCOM ppEnumParams);
    }

    /// <summary>
    /// Enumerator over IPmComponent references, the same element type that IPmComponentColl stores
    /// and returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("FF417E9B-BE52-42A7-99B5-DB618D3C6827")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumComponents
    {
        
        /// <summary>
        /// The out element is an IPmComponent wrapper; reading one at a time and checking pcFetched
        /// after each call walks the whole sequence.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmComponent ppiComps, out uint pcFetched);
        
        /// <summary>
        /// An unsigned count, so Skip cannot rewind; call Reset to go back to the first element.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumComponents ppEnumComps);
    }

    /// <summary>
    /// Enumerator over IPmExtColorAttributeCOM references, a different element type from
    /// IPmEnumColorAttributeCOM even though the layout is identical.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("72a341fa-4c9c-40eb-8059-7b083912628e")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumExtColorAttributeCOM
    {
        
        /// <summary>
        /// Each fetched IPmExtColorAttributeCOM can be queried for its name, TopoIds and color
        /// channels through its own dual interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmExtColorAttributeCOM ppiParams, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Clone returns the same interface type, so a second walk can run without resetting the
        /// first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumExtColorAttributeCOM ppEnumParams);
    }

    /// <summary>
    /// Enumerator over IPmNamedSelectionCOM references; its Guid, not its member layout,
    /// distinguishes it from IPmEnumNamedSelections.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C0B62070-1D9E-44A1-89AD-97266F24DB8A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelectionCOM
    {
        
        /// <summary>
        /// The element arrives through an interface-marshaled out parameter, and pcFetched reports
        /// whether one was produced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmNamedSelectionCOM ppiParams, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumNamedSelectionCOM ppEnumParams);
    }

    /// <summary>
    /// Enumerator over IPmNamedSelection references, the type with a writable Name and an
    /// AddSelection method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2f040b6a-e7ea-4d51-bb22-e2354d279402")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelections
    {
        
        /// <summary>
        /// Fetched IPmNamedSelection wrappers refer to the native objects directly, so setting Name
        /// on one of them is a call on the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmNamedSelection pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        /// <summary>
        /// Clone yields another IPmEnumNamedSelections wrapper that must be released separately if
        /// early release is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumNamedSelections ppEnumSels);
    }

    /// <summary>
    /// Enumerator over IPmParameter references with the shared four-slot layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F5C61C21-E2D7-4414-9220-C581A3A55908")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParameters
    {
        
        /// <summary>
        /// pcFetched, not the out reference, is what shows whether a parameter was returned by this
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmParameter ppiParams, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumParameters ppEnumParams);
    }

    /// <summary>
    /// Enumerator over IPmPart references; its count parameter on Next is named pcFetch but plays
    /// the same role as pcFetched elsewhere.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B996D508-95A7-4F3A-960A-8271900CB361")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParts
    {
        
        /// <summary>
        /// A caller passing 1 receives at most one IPmPart per call and reads pcFetch to see
        /// whether it got one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPart piPart, out uint pcFetch);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumParts pEnumParts);
    }

    /// <summary>
    /// Enumerator over IPmPlane references with the same slot order as the other enumerators.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("7FC07FB8-A2C7-405A-9FBF-DC005197B8CA")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes
    {
        
        /// <summary>
        /// As with parts, pcFetch reports how many IPmPlane references were produced for this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmPlane piPlane, out uint pcFetch);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumPlanes pEnumPlanes);
    }

    /// <summary>
    /// Enumerator over IPmSelection references, the element type also reachable through the
    /// IPmSelectionColl that IPmNamedSelection exposes.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CEB3FE59-3DAD-4FD0-9C1B-67276F06960D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumSelections
    {
        
        /// <summary>
        /// A pcFetched of 0 marks the end of the selections.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Next([System.Runtime.InteropServices.InAttribute()] uint ulNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmSelection pdVals, out uint pcFetched);
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Skip([System.Runtime.InteropServices.InAttribute()] uint ulNum);
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IPmEnumSelections ppEnumSels);
    }

    /// <summary>
    /// A dual interface: early-bound callers go through the vtable slots after the seven IUnknown
    /// and IDispatch methods, while late-bound callers such as dynamic or scripting clients go
    /// through IDispatch using the DispId values, so both the member order and the DispIds have to
    /// match the native side.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6d700cbc-beec-4596-a890-ec1a82436f9d")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCOM
    {
        
        /// <summary>
        /// Read-only here: no setter is declared, so the name cannot be changed through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // The returned BSTR is copied into a managed string and freed by the marshaler, so the
            // caller owns only the managed copy.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Typed with an interface from the AnsCoreObjects interop namespace; each read of the
        /// property is a separate native call, so a value needed in a loop can be read once and
        /// kept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns all three channels in one native call, where reading Red, Green and Blue takes
        /// three; each channel is a byte from 0 to 255, so pure red would come back as 255, 0, 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetColor(out byte red, out byte green, out byte blue);
        
        /// <summary>
        /// The single-channel getters follow GetColor in the slot order, red first, then green and
        /// blue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        byte Red
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        byte Green
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        byte Blue
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// Extends IEnumerable so that foreach works over the native collection; the vtable order is
    /// Count, the indexer getter, GetEnumerator, Add, Remove and Clear.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("53ec0695-b1e4-4f31-b712-24129995bc89")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCollCOM : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Count is unsigned, so comparisons with int loop variables need a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        uint Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the standard dispatch ID for an object's default member, which lets
        /// late-bound clients index the collection without naming a method; C# callers write
        /// coll[i]. Whether indexing starts at 0 or 1 is not fixed by this declaration, so check
        /// results against Count.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        IPmExtColorAttributeCOM this[[System.Runtime.InteropServices.InAttribute()] uint lNum]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the standard dispatch ID for a collection's enumerator, and the custom
        /// marshaler wraps the native IEnumVARIANT it returns as a .NET IEnumerator; items arrive
        /// as object, so a foreach variable typed IPmExtColorAttributeCOM performs a cast, and with
        /// it a QueryInterface, on every item. The new modifier hides the inherited
        /// IEnumerable.GetEnumerator so that this slot is the one called.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11" +
            "d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The attribute passed in is marshaled as an interface pointer for
        /// IPmExtColorAttributeCOM.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmExtColorAttributeCOM piParam);
        
        /// <summary>
        /// Passing a wrapper obtained from this collection gives the native side a pointer to the
        /// same object it holds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmExtColorAttributeCOM piAttrib);
        
        /// <summary>
        /// Takes no arguments; failures surface as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
    }

    /// <summary>
    /// A dual interface whose ColorAttributes property leads to the collection, while the other
    /// members take a uint topology id and a name and color.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("87f7ad7d-09ff-4323-a5a4-65c88083a6ce")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeContainerCOM
    {
        
        /// <summary>
        /// Takes the name as a BSTR, the topology id and the three color channels as bytes from 0
        /// to 255, and returns an IPmExtColorAttributeCOM wrapper; red, green and blue are all
        /// bytes, so the compiler will not catch them passed in the wrong order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute(
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, 
                    [System.Runtime.InteropServices.InAttribute()]  uint topoId, 
                    [System.Runtime.InteropServices.InAttribute()]  byte red, 
                    [System.Runtime.InteropServices.InAttribute()]  byte green, 
                    [System.Runtime.InteropServices.InAttribute()]  byte blue);
        
        /// <summary>
        /// Precedes GetColorAttributeFromTopoId in the slot order, so the two must not be swapped
        /// in this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Looks up an attribute by its uint topology id; the result for an id that was never added
        /// is decided by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmExtColorAttributeCOM GetColorAttributeFromTopoId([System.Runtime.InteropServices.InAttribute()]  uint topoId);
        
        /// <summary>
        /// Takes only the topology id, with no name or color, and returns nothing, so its effect is
        /// visible only through later reads.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTopoId([System.Runtime.InteropServices.InAttribute()]  uint topoId);
        
        /// <summary>
        /// Each read is a native call returning an IPmExtColorAttributeCollCOM wrapper that
        /// supports Count, indexing and foreach.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        IPmExtColorAttributeCollCOM ColorAttributes
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// A dual interface in which Name has both accessors, so its getter and setter take two
    /// consecutive slots with the getter first; swapping them would route reads to the native
    /// setter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6DD9E85B-C5AC-454A-AB51-9DB47F9B6817")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection
    {
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The managed string is converted to a temporary BSTR for the call and freed
            // afterwards; a null string is passed as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Both arguments are uint, so passing the topology id where the part id belongs compiles
        /// without complaint and only the native side can notice.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddSelection(
                    [System.Runtime.InteropServices.InAttribute()]  uint ulPartId, 
                    [System.Runtime.InteropServices.InAttribute()]  uint ulTopoId);
        
        /// <summary>
        /// Returns an IPmSelectionColl wrapper through an interface-marshaled return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        IPmSelectionColl Selections
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Unlike the counts and ids in these interfaces, Dimension is a signed int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        int Dimension
        {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }

    /// <summary>
    /// A separate dual interface whose slot order is TopoIds, Name, OrderId, unlike
    /// IPmNamedSelection where Name comes first; here Name has no setter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B371B6AE-B151-4097-B57E-B68C8AC7947A")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelectionCOM
    {
        
        /// <summary>
        /// Returns the same IAnsUINTColl type that IPmExtColorAttributeCOM uses for its ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl TopoIds
        {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-write, so its get and set accessors occupy two slots, getter first, and both share
        /// DispId 3 for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        uint OrderId
        {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is passed in by value as an unsigned 32-bit number, so negative values
            // cannot be expressed.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
