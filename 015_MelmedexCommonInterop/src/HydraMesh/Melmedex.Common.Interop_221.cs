/*
 * Declares managed wrappers for COM coclasses that hold collections of mesh data: reference data,
 * MINT values, nested MINT collections, points, assembly meshes, attributes, body meshes and edge
 * element infos. Each class is marked ComImport with its coclass GUID and FCanCreate, so
 * constructing one with new asks COM to create the object. Every member is an extern stub that the
 * runtime routes to the matching interface slot on that object. The classes keep no managed state,
 * so counts, contents and any cursor position live inside the COM object. ClassInterfaceType.None
 * means members are reached only through the listed interfaces, and each DispId must match the
 * type library for late-bound calls to land on the right member.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.HydraMesh
{

    /// <summary>
    /// _AnsDSRefDataCollClass coclass exposes HydraMesh Interface IAnsDSRefDataColl
    /// </summary>
    [ComImport]
    [Guid("fdd3473d-6a13-4302-8c94-c0f2dd54c1ac")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsDSRefDataCollClass : IAnsDSRefDataColl
    {
        /// <summary>
        /// Count is ulong, the same 64-bit unsigned type that get_Item takes as its index. The
        /// MethodImpl attributes sit on the getter rather than the property because the runtime
        /// dispatches on the accessor method.
        /// </summary>
        [DispId(1)]
        public extern virtual ulong Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// Add takes a DSRefData value from the idlDSLibrary namespace and marshals it in only. How
        /// duplicates are handled is decided by the COM object, not by this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void Add([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData iNewVal);

        /// <summary>
        /// get_FindItem keeps its accessor-style name but is a plain method. Its ulong result comes
        /// back from the COM call unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual ulong get_FindItem([In] Melmedex.Common.Interop.idlDSLibrary.DSRefData bszItem);

        /// <summary>
        /// Clear takes no arguments, so its only effect is on the contents held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Clear();

        /// <summary>
        /// get_Item returns a DSRefData for a ulong index, matching the type of Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public extern virtual Melmedex.Common.Interop.idlDSLibrary.DSRefData get_Item([In] ulong index);

        /// <summary>
        /// Sort takes nothing and returns nothing, so any ordering it applies is the COM object's
        /// own and is applied to its stored items.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void Sort();

        /// <summary>
        /// EditorBrowsable Never hides GetArrayPtr from IntelliSense. Its argument is a raw IntPtr,
        /// so the managed side applies no bounds or lifetime checks to the memory behind it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public extern virtual void GetArrayPtr([Out] IntPtr ppArr);

    }
    /// <summary>
    /// _AnsMINTCollClass coclass exposes HydraMesh Interface IAnsMINTColl
    /// </summary>
    [ComImport]
    [Guid("e2ec3e25-24f8-4380-a8a8-29142ac83599")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsMINTCollClass : IAnsMINTColl
    {
        /// <summary>
        /// IAnsMINTColl exposes each operation twice: DispIds 1 to 7 use ulong and DispIds 10 to 13
        /// use uint, so callers choose the set that matches their value width. DispIds 8 and 9 are
        /// not used by this class.
        /// </summary>
        [DispId(1)]
        public extern virtual ulong Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// Add appends a ulong value through the 64-bit set of members; AddUINT is the 32-bit
        /// counterpart.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void Add([In] ulong iNewVal);

        /// <summary>
        /// get_FindItem takes a ulong value and returns a ulong result straight from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual ulong get_FindItem([In] ulong bszItem);

        /// <summary>
        /// Clear has no arguments and acts on both the ulong and uint views, since they belong to
        /// one COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Clear();

        /// <summary>
        /// Reading by position here is a C# indexer rather than a get_Item method, so callers write
        /// coll[i]. The getter carries DispId 5.
        /// </summary>
        [DispId(5)]
        public extern virtual ulong this[[In] ulong index] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(5)] get; }

        /// <summary>
        /// Sort works on the values stored in the COM object; the wrapper holds no copy to reorder.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void Sort();

        /// <summary>
        /// GetArrayPtr is hidden from IntelliSense and hands over a raw IntPtr with no managed
        /// checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public extern virtual void GetArrayPtr([Out] IntPtr ppArr);

        /// <summary>
        /// CountUINT returns the count as a 32-bit uint. A count above uint.MaxValue
        /// (4,294,967,295) cannot fit in it, so Count is the member that carries the full range.
        /// </summary>
        [DispId(10)]
        public extern virtual uint CountUINT { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(10)] get; }

        /// <summary>
        /// AddUINT takes a uint value, the 32-bit form of Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public extern virtual void AddUINT([In] uint iNewVal);

        /// <summary>
        /// get_FindItemUINT is the uint form of get_FindItem, with both its argument and its result
        /// narrowed to 32 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public extern virtual uint get_FindItemUINT([In] uint bszItem);

        /// <summary>
        /// get_ItemUINT reads by a uint index and returns a uint, the 32-bit form of the indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public extern virtual uint get_ItemUINT([In] uint index);

    }
    /// <summary>
    /// _AnsMINTCollCollClass coclass exposes HydraMesh Interface IAnsMINTCollColl
    /// </summary>
    [ComImport]
    [Guid("1216e27c-2ab6-44db-a57d-81343e4e12a2")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsMINTCollCollClass : IAnsMINTCollColl
    {
        /// <summary>
        /// Count here is uint, unlike the ulong Count of IAnsMINTColl, and the index passed to
        /// get_Item is uint as well.
        /// </summary>
        [DispId(1)]
        public extern virtual uint Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// Clear has DispId 3 and no member in this class uses DispId 2. The numbers follow the
        /// interface, so they must not be renumbered.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void Clear();

        /// <summary>
        /// IterReset, IterNext, IsIterValid and CurrentItem drive a cursor whose position is held
        /// in the COM object. No member takes a cursor handle, so every caller using the same
        /// instance shares one position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void IterReset();

        /// <summary>
        /// IterNext moves the shared cursor. Nested loops over the same instance therefore disturb
        /// each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public extern virtual void IterNext();

        /// <summary>
        /// IsIterValid returns int rather than bool, so the raw COM value reaches the caller
        /// without conversion.
        /// </summary>
        [DispId(6)]
        public extern virtual int IsIterValid { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(6)] get;}

        /// <summary>
        /// CurrentItem returns an IAnsMINTColl interface pointer marshaled as Interface, so each
        /// read gives a runtime callable wrapper around the nested COM collection.
        /// </summary>
        [DispId(7)]
        public extern virtual IAnsMINTColl CurrentItem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get;}

        /// <summary>
        /// get_Item returns the nested collection at a uint index, wrapped the same way as
        /// CurrentItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual IAnsMINTColl get_Item([In] uint index);

        /// <summary>
        /// Add is a write-only property, so adding a nested collection is written as an assignment,
        /// coll.Add = inner. It has no getter, so the value cannot be read back through it.
        /// </summary>
        [DispId(9)]
        public extern virtual IAnsMINTColl Add { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(9)] [param: In] [param: MarshalAs(UnmanagedType.Interface)] set;}
    }
    /// <summary>
    /// _AnsPointDataCollClass coclass exposes HydraMesh Interface IAnsPointDataColl
    /// </summary>
    [ComImport]
    [Guid("f30c63de-cac9-46e9-a316-59e361a417f8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AnsPointDataCollClass : IAnsPointDataColl
    {
        /// <summary>
        /// Count and the get_Item index are ulong here, as in the other HydraMesh value
        /// collections.
        /// </summary>
        [DispId(1)]
        public extern virtual ulong Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// Add takes a PointData value marshaled in only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void Add([In] Melmedex.Common.Interop.HydraMesh.PointData iNewVal);

        /// <summary>
        /// get_FindItem takes a PointData value and returns the ulong result produced by the COM
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual ulong get_FindItem([In] Melmedex.Common.Interop.HydraMesh.PointData bszItem);

        /// <summary>
        /// Clear empties the point data held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Clear();

        /// <summary>
        /// get_Item returns a PointData for a ulong index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public extern virtual Melmedex.Common.Interop.HydraMesh.PointData get_Item([In] ulong index);

        /// <summary>
        /// Sort takes no key or comparer, so the ordering is the one the COM object defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void Sort();

        /// <summary>
        /// AddXYZ takes three doubles directly, so callers need not build a PointData first.
        /// Because AddXYZ uses DispId 7, GetArrayPtr moves to DispId 8 in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public extern virtual void AddXYZ([In] double xVal, [In] double yVal, [In] double zVal);

        /// <summary>
        /// GetArrayPtr is hidden from IntelliSense and passes a raw IntPtr with no managed checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(8)]
        public extern virtual void GetArrayPtr([Out] IntPtr ppArr);

    }

    /// <summary>
    /// _AssemblyMeshCollectionClass coclass exposes VelmeLia Interface IAssemblyMeshCollection
    /// </summary>
    [ComImport]
    [Guid("c201277b-c8a9-4d89-b70a-fa35bf284a1a")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AssemblyMeshCollectionClass : Melmedex.Common.Interop.VelmeLia.IAssemblyMeshCollection
    {
        /// <summary>
        /// VelmeLia collections count and index with int rather than the ulong used by HydraMesh
        /// ones, so lNum is a signed 32-bit value.
        /// </summary>
        [DispId(1)]
        public extern virtual int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// get_Item returns an IAssemblyMesh interface pointer, wrapped for managed callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IAssemblyMesh get_Item([In] int lNum);

        /// <summary>
        /// Add passes the caller's IAssemblyMesh as an interface pointer, so the collection
        /// receives a reference to that COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAssemblyMesh piMesh);

        /// <summary>
        /// Clear empties the assembly meshes held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Clear();

    }
    /// <summary>
    /// _AttributeCollectionClass coclass exposes VelmeLia Interface IAttributeCollection
    /// </summary>
    [ComImport]
    [Guid("73242945-9467-442c-b404-484207e33935")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AttributeCollectionClass : Melmedex.Common.Interop.VelmeLia.IAttributeCollection
    {
        /// <summary>
        /// Count is int, matching the lNum index of get_Item.
        /// </summary>
        [DispId(1)]
        public extern virtual int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// get_Item returns the IAttribute at an int position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IAttribute get_Item([In] int lNum);

        /// <summary>
        /// get_ItemById takes an int named id, an argument separate from get_Item's positional
        /// lNum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IAttribute get_ItemById([In] int id);

        /// <summary>
        /// The description is marshaled as a BSTR, the length-prefixed COM string type, for the
        /// duration of the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IAttribute get_ItemByDescription([In][MarshalAs(UnmanagedType.BStr)] string szDescription);

        /// <summary>
        /// Add passes the caller's IAttribute in as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IAttribute ppiAttribute);

        /// <summary>
        /// Clear empties the attributes held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void Clear();

        /// <summary>
        /// Create is a getter-only property, so each read makes a fresh COM call. Reading it twice
        /// calls the COM side twice.
        /// </summary>
        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IAttribute Create { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(7)] [return: MarshalAs(UnmanagedType.Interface)] get;}
    }
    /// <summary>
    /// _BodyMeshCollectionClass coclass exposes VelmeLia Interface IBodyMeshCollection
    /// </summary>
    [ComImport]
    [Guid("29cac45e-36e5-4737-a840-ea4c10786720")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _BodyMeshCollectionClass : Melmedex.Common.Interop.VelmeLia.IBodyMeshCollection
    {
        /// <summary>
        /// Count is int, matching the lNum index of get_Item.
        /// </summary>
        [DispId(1)]
        public extern virtual int Count { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1)] get; }

        /// <summary>
        /// get_Item returns an IBodyMesh interface pointer for an int position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual Melmedex.Common.Interop.VelmeLia.IBodyMesh get_Item([In] int lNum);

        /// <summary>
        /// Add passes the caller's IBodyMesh in as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void Add([In][MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.VelmeLia.IBodyMesh piMesh);

        /// <summary>
        /// Clear empties the body meshes held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void Clear();

    }
    /// <summary>
    /// _EdgeElemInfoCollClass coclass exposes Interfaces IEdgeElemInfoColl, IBaseInfoColl
    /// </summary>
    [ComImport]
    [Guid("551daa1d-1f52-4039-acfd-cb2447d14674")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _EdgeElemInfoCollClass : IEdgeElemInfoColl, IBaseInfoColl
    {
        /// <summary>
        /// Count here is a method rather than a property, and IsIterValid reports through an out
        /// parameter. Callers therefore write Count() and pass a variable for the cursor check. The
        /// class implements both IEdgeElemInfoColl and IBaseInfoColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1)]
        public extern virtual ulong Count();

        /// <summary>
        /// Remove takes a ulong id, the same kind of key that ItemById and InfoById take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(2)]
        public extern virtual void Remove([In] ulong id);

        /// <summary>
        /// Clear empties the edge element infos held by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(3)]
        public extern virtual void Clear();

        /// <summary>
        /// IterReset, IterNext, IsIterValid and CurrentItem share one cursor held in the COM
        /// object, as in the nested MINT collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(4)]
        public extern virtual void IterReset();

        /// <summary>
        /// IterNext moves the shared cursor, so every caller using this instance sees the new
        /// position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(5)]
        public extern virtual void IterNext();

        /// <summary>
        /// IsIterValid writes an int to isValid instead of returning it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(6)]
        public extern virtual void IsIterValid(out int isValid);

        /// <summary>
        /// IdList hands back a MINT collection through an out parameter, so its ids can be read
        /// with that collection's Count and indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(7)]
        public extern virtual void IdList([MarshalAs(UnmanagedType.Interface)] out IAnsMINTColl idList);

        /// <summary>
        /// InitInstance is hidden from IntelliSense and writes its result through a raw IntPtr with
        /// no managed checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(10)]
        public extern virtual void InitInstance([In] ulong id, [Out] IntPtr ppElementInfo);

        /// <summary>
        /// Insert passes the EdgeElementInfo struct by reference, marked In, so the COM side
        /// receives it as a pointer argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(11)]
        public extern virtual void Insert([In] ref Melmedex.Common.Interop.HydraMesh.EdgeElementInfo pElementInfo);

        /// <summary>
        /// ItemById is hidden from IntelliSense and writes through a raw pointer; InfoById is the
        /// visible form that returns the struct.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(12)]
        public extern virtual void ItemById([In] ulong id, [Out] IntPtr ppElementInfo);

        /// <summary>
        /// CurrentItem reads at the shared cursor and writes through a raw pointer rather than
        /// returning a value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(13)]
        public extern virtual void CurrentItem([Out] IntPtr ppElementInfo);

        /// <summary>
        /// ItemAtIndex is the raw-pointer form of InfoAtIndex.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(14)]
        public extern virtual void ItemAtIndex([In] ulong index, [Out] IntPtr ppElementInfo);

        /// <summary>
        /// InfoAtIndex returns EdgeElementInfo by value. It is the visible counterpart to the
        /// hidden ItemAtIndex, which writes through a raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(15)]
        public extern virtual Melmedex.Common.Interop.HydraMesh.EdgeElementInfo InfoAtIndex([In] ulong index);

        /// <summary>
        /// InfoById returns the EdgeElementInfo for a ulong id by value, the visible counterpart to
        /// ItemById.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(16)]
        public extern virtual Melmedex.Common.Interop.HydraMesh.EdgeElementInfo InfoById([In] ulong id);

    }
}
