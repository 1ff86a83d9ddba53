/*
 * Declares managed wrappers for three COM classes, so .NET code can create them and call their
 * native implementations. Each class is marked ComImport with a class GUID, so constructing it
 * with new asks COM to create that class. Every member is an extern InternalCall stub whose body
 * the runtime routes to the COM object through the interface the class implements. Two classes are
 * indexed collections with Count, item lookup, Add and Clear. The third takes integer body ids and
 * reports results through ref integers or caller-supplied ILongs objects, and it has Save and
 * Resume over a stream.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    /// <summary>
    /// Construction needs the GUID below to be registered with COM; if it is not, creating an
    /// instance throws a COMException. TypeLibType value 2 is the creatable flag. ClassInterface
    /// value 0 is None, so no class interface is generated and callers work through
    /// IAssemblyMeshCollection.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("c201277b-c8a9-4d89-b70a-fa35bf284a1a")]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    public class _AssemblyMeshCollectionClass : Melmedex.Common.Interop.VelmeLia.IAssemblyMeshCollection
    {
        /// <summary>
        /// DispId values give late-bound callers fixed dispatch numbers. They are numbered per
        /// class, so the same number names different members in different classes here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.Int32 Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)]get; }
        /// <summary>
        /// The index is a plain Int32 passed by value, and this stub does not check it; its valid
        /// range is up to the native collection. The returned pointer is wrapped so it can be used
        /// as an IAssemblyMesh.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAssemblyMesh get_Item([System.Runtime.InteropServices.In] System.Int32 lNum);
        /// <summary>
        /// The mesh is marshaled as an interface pointer, so the argument must be an object that
        /// exposes IAssemblyMesh to COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piMesh);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void Clear();
    }

    /// <summary>
    /// Uses the same creation and marshaling setup as the mesh collection, and adds lookup by id
    /// and by description.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("73242945-9467-442c-b404-484207e33935")]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    public class _AttributeCollectionClass : Melmedex.Common.Interop.VelmeLia.IAttributeCollection
    {
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern System.Int32 Count { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)][System.Runtime.InteropServices.DispId(1)]get; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_Item([System.Runtime.InteropServices.In] System.Int32 lNum);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_ItemById([System.Runtime.InteropServices.In] System.Int32 id);
        /// <summary>
        /// The description is marshaled as a BSTR, so the string is copied into COM string memory
        /// for the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute get_ItemByDescription([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String szDescription);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute ppiAttribute);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern void Clear();
        /// <summary>
        /// Create is a read-only property, so each read calls the native getter again and may hand
        /// back a different object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAttribute Create { [System.Runtime.InteropServices.DispId(7)][return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]get; }
    }

    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("d321b5be-ac38-41f6-8d3d-4b8723564c6c")]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    public class _BodyAdjacencyClass : Melmedex.Common.Interop.VelmeLia.IBodyAdjacency
    {
        /// <summary>
        /// The assembly is marshaled as an IDispatch pointer, so whatever object is passed must be
        /// reachable through IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetAssembly([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] System.Object piAssemblyDisp);
        /// <summary>
        /// The result comes back through a ref Int32. The caller's variable is sent in both
        /// directions, so it must be a variable and not a constant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HasBeenInitialized(ref System.Int32 piInited);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// bodyId is passed by value, and the count is written back into piNumAdjacentBodies by the
        /// same ref pattern as HasBeenInitialized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetNumAdjacentBodies(System.Int32 bodyId, ref System.Int32 piNumAdjacentBodies);
        /// <summary>
        /// The method returns void and has no ref parameter, so the ILongs object the caller
        /// creates and passes in is where any adjacent ids can arrive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAdjacentBodies(System.Int32 bodyId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs piAdjacentBodies);
        /// <summary>
        /// This form names the neighbour by its body id. GetInterfaceTopoIdsByIndex names it by an
        /// index instead, and both fill a caller-supplied ILongs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceTopoIds(System.Int32 bodyId, System.Int32 adjacentBodyId, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs pInterfaceTopos);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInterfaceTopoIdsByIndex(System.Int32 bodyId, System.Int32 adjacentBodyIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.ILongs pInterfaceTopos);
        /// <summary>
        /// Save and Resume each take an IAnsMultiplatformStream marked In and passed as an
        /// interface pointer, so the stream object is given to native code and not returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Resume([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream piStream);
    }
}
