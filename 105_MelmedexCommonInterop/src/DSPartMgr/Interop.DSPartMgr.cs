/*
 * Declares managed views of native COM interfaces, so .NET code can call a part-manager component
 * through runtime callable wrappers. No type here holds managed code or state. Every enumerator
 * has the same IEnumXXX shape: Next hands out one interface pointer per call and reports how many
 * it filled, Skip moves ahead, Reset rewinds, and Clone copies the cursor. The collections expose
 * Count, item access, Add, Remove and Clear, and the container builds and looks up color
 * attributes keyed by topology ids. Calls go through native vtables, so each GUID and each member
 * order must match the native definition exactly.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    /// <summary>
    /// ComImport with this Guid makes a cast from a COM object to this interface run QueryInterface
    /// for that IID. Under InterfaceIsIUnknown, members take vtable slots right after IUnknown's
    /// three, in declaration order. Inserting, removing or reordering a member would send every
    /// later call to the wrong native function. DispId values play no part in these vtable calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("43ab749a-9a7b-4645-99bf-8528baee5d24")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmComponentColl
    {
        /// <summary>
        /// The count is an unsigned 32-bit value. Its getter holds the first slot after IUnknown,
        /// so it has to stay the first member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        uint Count {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)] get;}
        /// <summary>
        /// This is a plain method rather than an indexer, so C# callers write get_Item(n). The
        /// native pointer comes back wrapped as an IPmComponent, because of the Interface
        /// marshaling on the return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DSPartMgr.IPmComponent get_Item([System.Runtime.InteropServices.In]uint lNum);
        /// <summary>
        /// The argument goes across as a COM interface pointer for IPmComponent. The method returns
        /// void and PreserveSig is not set, so a failing HRESULT from the native side is thrown as
        /// a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]DSPartMgr.IPmComponent piParam);
        /// <summary>
        /// Remove hands the same interface type back to the native collection that Add accepts. It
        /// shares the exception behavior on failing HRESULTs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]DSPartMgr.IPmComponent piAttrib);
        /// <summary>
        /// Clear takes no arguments and, like the other void members, reports failure only through
        /// an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        void Clear();
    }
    /// <summary>
    /// This enumerator yields IPmAssembly objects in the standard four-slot order Next, Skip,
    /// Reset, Clone. Keeping that order is what lets each call reach the right native function.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("fe5ab61b-bfdc-4ced-96ce-bf548c1ecf3f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAssemblies
    {
        /// <summary>
        /// The out parameter holds one pointer, so a call with ulNum of 1 yields at most one
        /// assembly. The end of the sequence shows up as pcFetched of 0, not as an exception: the
        /// S_FALSE an IEnumXXX returns there is a success code, and only failing HRESULTs are
        /// thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmAssembly piAsm, out uint pcFetched);
        /// <summary>
        /// Skip advances ulNum items without returning them. Skipping past the end gives S_FALSE,
        /// which is not turned into an exception, so this call alone cannot tell whether every item
        /// was skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        /// <summary>
        /// Reset moves the cursor back to the first item, so the next call to Next starts the
        /// sequence over.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// Clone returns a second enumerator at the current position. Either one can then be
        /// advanced without moving the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumAssemblies pEnumAssemblies);
    }
    /// <summary>
    /// This enumerator yields IPmAttribute objects with the same Next, Skip, Reset, Clone slot
    /// layout as the other enumerators in this namespace.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("5e839897-8ede-40bd-90dc-0d2776cc9063")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumAttributes
    {
        /// <summary>
        /// Loop on Next(1, out attr, out fetched) until fetched is 0. When fetched is 0, the out
        /// pointer carries no attribute to use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmAttribute ppiParams, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumAttributes ppEnumParams);
    }
    /// <summary>
    /// This enumerator yields IPmColorAttributeCOM objects. It has the IEnumXXX layout, and its
    /// member order must match the native vtable.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("86ac7579-b7cd-4205-ad96-5cddda71e256")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumColorAttributeCOM
    {
        /// <summary>
        /// Each call fills at most the single ppiParams pointer. pcFetched of 1 means a color
        /// attribute was returned, and 0 means the sequence is exhausted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmColorAttributeCOM ppiParams, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// The clone starts where this enumerator currently stands. This lets a caller look ahead
        /// with the copy and keep the original position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumColorAttributeCOM ppEnumParams);
    }
    /// <summary>
    /// This enumerator yields IPmComponent objects, the same element type that IPmComponentColl
    /// stores and returns.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("018b6762-2133-420b-9e83-e3e6d0cffc58")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumComponents
    {
        /// <summary>
        /// One component comes back per call through ppiComps. The caller reads pcFetched to see
        /// whether a component arrived before using the out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmComponent ppiComps, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// ppEnumComps receives an independent enumerator over the same components, positioned
        /// where this one is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumComponents ppEnumComps);
    }
    /// <summary>
    /// This enumerator yields IPmExtColorAttributeCOM objects, the element type also held by
    /// IPmExtColorAttributeCollCOM. Unlike that collection, it is reached by explicit Next calls
    /// rather than foreach.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("72a341fa-4c9c-40eb-8059-7b083912628e")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumExtColorAttributeCOM
    {
        /// <summary>
        /// Each call with ulNum of 1 returns at most one extended color attribute. pcFetched of 0
        /// signals the end instead of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmExtColorAttributeCOM ppiParams, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumExtColorAttributeCOM ppEnumParams);
    }
    /// <summary>
    /// This enumerator yields IPmNamedSelectionCOM objects in the usual Next, Skip, Reset, Clone
    /// order.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("c0b62070-1d9e-44a1-89ad-97266f24db8a")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelectionCOM
    {
        /// <summary>
        /// The single ppiParams pointer receives the next named selection. pcFetched tells whether
        /// it was set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmNamedSelectionCOM ppiParams, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumNamedSelectionCOM ppEnumParams);
    }
    /// <summary>
    /// This enumerator yields IPmNamedSelection objects, a different interface from
    /// IPmNamedSelectionCOM, with its own IID.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("18525f7c-be55-4014-a62d-0114969eca9f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumNamedSelections
    {
        /// <summary>
        /// pdVals carries one IPmNamedSelection per call. When pcFetched is 0, the enumeration has
        /// finished.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmNamedSelection pdVals, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// The copy shares the current position but moves independently afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumNamedSelections ppEnumSels);
    }
    /// <summary>
    /// This enumerator yields IPmParameter objects with the common four-member enumerator layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9d84a554-53c5-4da7-817a-f6bb734df58b")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParameters
    {
        /// <summary>
        /// A parameter arrives through ppiParams only when pcFetched is 1. A count of 0 marks the
        /// end and raises no error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmParameter ppiParams, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumParameters ppEnumParams);
    }
    /// <summary>
    /// This enumerator yields IPmPart objects. Its count parameter in Next is named pcFetch but
    /// plays the same role as pcFetched elsewhere.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("eaac5125-12a7-4137-86de-b97afb01972d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumParts
    {
        /// <summary>
        /// Each call can return one part through piPart. pcFetch of 0 means no more parts are left.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmPart piPart, out uint pcFetch);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// pEnumParts receives a separate cursor over the same parts, starting from this
        /// enumerator's current position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumParts pEnumParts);
    }
    /// <summary>
    /// This enumerator yields IPmPlane objects, with the same vtable order as the other
    /// enumerators.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2219e74e-6ee1-4fc8-b88c-b58458b135e2")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumPlanes
    {
        /// <summary>
        /// Each call returns at most one plane through piPlane. pcFetch reports whether it was
        /// filled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmPlane piPlane, out uint pcFetch);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumPlanes pEnumPlanes);
    }
    /// <summary>
    /// This enumerator yields IPmSelection objects, the kind of item reached through
    /// IPmSelectionColl on a named selection.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("7b89e57d-97eb-4578-9e72-381b072ea3a1")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPmEnumSelections
    {
        /// <summary>
        /// pdVals receives one selection per call. When pcFetched is 0, the selections are
        /// exhausted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void Next([System.Runtime.InteropServices.In]uint ulNum, [System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmSelection pdVals, out uint pcFetched);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Skip([System.Runtime.InteropServices.In]uint ulNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Reset();
        /// <summary>
        /// ppEnumSels receives an independent enumerator at the same position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clone([System.Runtime.InteropServices.Out] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]out DSPartMgr.IPmEnumSelections ppEnumSels);
    }
    /// <summary>
    /// As a dual interface, its vtable begins after IDispatch's seven methods (IUnknown's three
    /// plus four). Early-bound calls still depend on declaration order, while late-bound callers
    /// use the DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("6d700cbc-beec-4596-a890-ec1a82436f9d")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCOM
    {
        /// <summary>
        /// The name arrives as a BSTR. The marshaler copies it into a managed string and frees the
        /// native BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        /// <summary>
        /// The topology ids come as an IMelvirenUINTColl interface rather than an array. Reading
        /// them goes through that collection's own members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        MelvirenCoreObjects.IMelvirenUINTColl TopoIds {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
        /// <summary>
        /// GetColor returns all three components in one native call, each a byte from 0 to 255; a
        /// pure red would read 255, 0, 0. Reading Red, Green and Blue one by one costs three calls
        /// for the same data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void GetColor([System.Runtime.InteropServices.Out] out byte red, [System.Runtime.InteropServices.Out] out byte green, [System.Runtime.InteropServices.Out] out byte blue);
        /// <summary>
        /// The red component alone, with the same 0 to 255 range as the red value from GetColor.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        byte Red {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(4)] get;}
        /// <summary>
        /// The green component alone, the same value GetColor writes to green.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        byte Green {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(5)] get;}
        /// <summary>
        /// The blue component alone, the same value GetColor writes to blue.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        byte Blue {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(6)] get;}
        
    }
    /// <summary>
    /// Deriving from IEnumerable lets foreach work on this collection: the runtime calls
    /// GetEnumerator, whose custom marshaler bridges to the native enumerator. The interface is
    /// dual, so its vtable order must still match the native one.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("53ec0695-b1e4-4f31-b712-24129995bc89")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeCollCOM : System.Collections.IEnumerable
    {
        /// <summary>
        /// The count is unsigned, so a loop variable compared against it is best declared as uint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        uint Count {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)] get;}
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this the default member for late-bound callers. In
        /// C# it appears as an indexer taking a uint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        DSPartMgr.IPmExtColorAttributeCOM this[[System.Runtime.InteropServices.In]uint lNum] {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(0)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler wraps the native
        /// IEnumVARIANT in a managed IEnumerator, and 'new' hides IEnumerable.GetEnumerator so this
        /// declaration owns the slot. Items arrive typed as object, so foreach code casts each to
        /// IPmExtColorAttributeCOM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler,MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The attribute is passed as an interface pointer of the declared type. Failing HRESULTs
        /// are thrown because the method returns void.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]DSPartMgr.IPmExtColorAttributeCOM piParam);
        /// <summary>
        /// Remove hands an attribute interface pointer back to the native collection. Failure
        /// surfaces as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void Remove([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]DSPartMgr.IPmExtColorAttributeCOM piAttrib);
        /// <summary>
        /// Clear empties the collection through a single native call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void Clear();
    }
    /// <summary>
    /// This dual interface groups color attributes and relates them to topology ids. Its members
    /// must stay in their current order for early-bound calls.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("87f7ad7d-09ff-4323-a5a4-65c88083a6ce")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmExtColorAttributeContainerCOM
    {
        /// <summary>
        /// The name goes across as a BSTR, and the topology id and the three color bytes go by
        /// value. The attribute comes back as an interface pointer wrapped as
        /// IPmExtColorAttributeCOM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DSPartMgr.IPmExtColorAttributeCOM CreateOrAddTopoIdToColorAttribute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]string name, [System.Runtime.InteropServices.In]uint topoId, [System.Runtime.InteropServices.In]byte red, [System.Runtime.InteropServices.In]byte green, [System.Runtime.InteropServices.In]byte blue);
        /// <summary>
        /// Clear is a single native call with no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void Clear();
        /// <summary>
        /// The attribute is looked up by one topology id. A failing HRESULT throws, and a null
        /// interface pointer returned with success comes back as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        DSPartMgr.IPmExtColorAttributeCOM GetColorAttributeFromTopoId([System.Runtime.InteropServices.In]uint topoId);
        /// <summary>
        /// The topology id is passed by value, and failure surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void RemoveTopoId([System.Runtime.InteropServices.In]uint topoId);
        /// <summary>
        /// The attributes come as IPmExtColorAttributeCollCOM, so callers can read Count, index
        /// them or use foreach.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        DSPartMgr.IPmExtColorAttributeCollCOM ColorAttributes {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(5)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
        
    }
    /// <summary>
    /// This dual interface covers a named selection whose name can be changed. Its member order
    /// sets the vtable slots after IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("082ec913-50c9-4379-bb9b-bd088427ff3f")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelection
    {
        /// <summary>
        /// Get and set share DispId 1, as COM property get and put do. In the vtable they take two
        /// consecutive slots in the order written, so the accessor order matters as much as the
        /// member order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter sends the managed string in as a BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A part id and a topology id are passed as two unsigned values in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void AddSelection([System.Runtime.InteropServices.In]uint ulPartId, [System.Runtime.InteropServices.In]uint ulTopoId);
        /// <summary>
        /// The selections come as IPmSelectionColl rather than through IPmEnumSelections.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        DSPartMgr.IPmSelectionColl Selections {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
        /// <summary>
        /// Dimension is a signed int, unlike the unsigned counts and ids elsewhere in this
        /// namespace, so negative values can cross the boundary.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        int Dimension {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(4)] get;}
        
    }
    /// <summary>
    /// This dual interface is separate from IPmNamedSelection, with its own IID and its own DispId
    /// numbering.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("4ab3b942-5143-41d4-a8c0-14a45096b4fa")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmNamedSelectionCOM
    {
        /// <summary>
        /// Here TopoIds holds DispId 1 and Name DispId 2, the reverse of the Name-first order in
        /// IPmNamedSelection. Late-bound code cannot reuse DispIds between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        MelvirenCoreObjects.IMelvirenUINTColl TopoIds {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get;}
        [System.Runtime.InteropServices.DispId(2)]
        string Name {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] get;}
        /// <summary>
        /// OrderId is read-write with an unsigned value. Both accessors share DispId 3 and occupy
        /// consecutive vtable slots, getter first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        uint OrderId {[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)] get;[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(3)][param: System.Runtime.InteropServices.In] set;}
        
    }
}
