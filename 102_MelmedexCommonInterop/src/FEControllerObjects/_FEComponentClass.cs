/*
 * Wraps a creatable COM object that takes node, element, face, edge and assembly-member entries
 * through its Add methods and answers count, lookup, scope and id-list queries. The managed class
 * stores nothing; each member is an extern call forwarded to the native object, which is created
 * from the CLSID in the Guid attribute when new runs. Members with DispIds 1 to 34 can also be
 * invoked late-bound. SaveData, LoadData, PID, Class and Version serve the persistence interface.
 * Id lists come back as _sIdList structs, and FreeMemory takes such a struct back by reference.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// TypeLibType 2 is FCanCreate, so the coclass can be instantiated. Because
    /// ClassInterfaceType.None exposes no class interface, callers use IFEComponent or the
    /// persistence interface. Each cast to one of them is a QueryInterface on the native object and
    /// throws InvalidCastException if the object refuses it.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.Guid("0fd2099c-7559-4132-97c8-c3f4e9c7aa73")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEComponentClass : IFEComponent, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        /// <summary>
        /// Id is both readable and writable under DispId 1. The wrapper does not compare it with
        /// other components' ids, so nothing on the managed side prevents two components from being
        /// given the same value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Id
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// The _eCompCategory value crosses as its underlying integer in both directions, with no
        /// check that it names a defined member.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern _eCompCategory Category
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// FaceElementType is an indexed property, so it appears as a get_ method because C# cannot
        /// declare a named property that takes a parameter. lMapIndex is passed unchanged, and its
        /// base and valid range are decided by the native object. If the native side rejects an
        /// index with a failing HRESULT, the caller sees an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_FaceElementType([global::System.Runtime.InteropServices.In] int lMapIndex);

        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern string Name
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// NumEdges, NumElements, NumFaces and NumNodes (DispIds 5 to 8) are read-only, and every
        /// read is a new call into the native object. When one of them bounds a loop, read it once
        /// before the loop rather than on each pass.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern int NumEdges
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern int NumElements
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern int NumFaces
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern int NumNodes
        {
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Follows the same indexed-property pattern as get_FaceElementType, taking the same kind
        /// of lMapIndex argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumNodesOnFace([global::System.Runtime.InteropServices.In] int lMapIndex);

        /// <summary>
        /// The element type is passed as an IFEElementType interface pointer here. AddElement and
        /// AddElementFace take it as a plain int instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_NumElementsByType([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEElementType pIFEElementType);

        /// <summary>
        /// Type has its own setter, and ConvertTo (DispId 17) also takes an _eCompType. The two are
        /// separate native calls, and the wrapper does not route one through the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern _eCompType Type
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Each Add method takes the item's ids followed by lFEBodiesId as its last argument. The
        /// ints are passed unchanged and nothing is returned, so the caller learns of a failure
        /// only through an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddEdge([global::System.Runtime.InteropServices.In] int lNodeId1, [global::System.Runtime.InteropServices.In] int lNodeId2, [global::System.Runtime.InteropServices.In] int lFEBodiesId);

        /// <summary>
        /// lElemType is a plain int, so no list of allowed values is enforced at compile time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddElement([global::System.Runtime.InteropServices.In] int lElemId, int lElemType, [global::System.Runtime.InteropServices.In] int lFEBodiesId);

        /// <summary>
        /// Identifies the face by an element id and a face index. AddElementFace2 below takes node
        /// ids instead of the face index.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddElementFace([global::System.Runtime.InteropServices.In] int lElemId, [global::System.Runtime.InteropServices.In] int lFaceIndex, [global::System.Runtime.InteropServices.In] int lElemType, [global::System.Runtime.InteropServices.In] int lFEBodiesId);

        /// <summary>
        /// plNodeIds is marshaled as a pointer to the caller's int, so passing ref ids[0] hands
        /// over the address of the first array element. The signature carries no count, so the
        /// number of ints the native side reads is fixed there, and the array must hold at least
        /// that many.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddElementFace2([global::System.Runtime.InteropServices.In] int lElemId, [global::System.Runtime.InteropServices.In] ref int plNodeIds, [global::System.Runtime.InteropServices.In] int lElemType, [global::System.Runtime.InteropServices.In] int lFEBodiesId);

        /// <summary>
        /// Takes a single node id and its lFEBodiesId. Any duplicate handling is done by the native
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddNode([global::System.Runtime.InteropServices.In] int lNodeId, [global::System.Runtime.InteropServices.In] int lFEBodiesId);

        [global::System.Runtime.InteropServices.DispId(17)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConvertTo([global::System.Runtime.InteropServices.In] _eCompType eCompType);

        /// <summary>
        /// Returns an _sEdgeInfo struct for the edge at lMapIndex, and the index uses the same
        /// convention as the other lMapIndex members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects._sEdgeInfo GetEdgeInfo([global::System.Runtime.InteropServices.In] int lMapIndex);

        /// <summary>
        /// Takes and returns nothing, so its only effect is on the native object's state, and any
        /// failure arrives as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Migrate();

        /// <summary>
        /// The model is held as an IFEModel interface pointer. Setting it passes that pointer to
        /// the native object, and the getter returns a wrapper for whatever object the native side
        /// currently holds.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern IFEModel Model
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(20)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Scoping is write-only: there is no getter, so a value set here cannot be read back
        /// through this class. InScope is the member that queries scope.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        public virtual extern nint Scoping
        {
            [global::System.Runtime.InteropServices.DispId(21)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Takes a plain index and returns a VARIANT_BOOL that arrives as a managed bool. Which
        /// index space it uses is decided by the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool InScope([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Returns the id list as an _sIdList struct, the same type that GetMemberIds fills and
        /// FreeMemory receives.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.FEControllerObjects._sIdList GetAllIds();

        /// <summary>
        /// Takes the _sIdList by reference, so the native side can read the caller's struct and
        /// change it in place during the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FreeMemory([global::System.Runtime.InteropServices.In] ref global::Melmedex.Common.Interop.FEControllerObjects._sIdList sIdList);

        /// <summary>
        /// Object is marshaled as an IDispatch pointer both ways, so a value set here must support
        /// IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        public virtual extern object Object
        {
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [global::System.Runtime.InteropServices.DispId(25)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Takes another component as an IFEComponent interface pointer. The wrapper does not check
        /// whether that pointer refers to this same object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Copy([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEComponent pIFEComponent);

        /// <summary>
        /// Takes a component id and a level count. NumLevels below is read-only, so this call is
        /// the only member in this class that passes a level count in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddAssembly([global::System.Runtime.InteropServices.In] int lCompId, [global::System.Runtime.InteropServices.In] int numLevels);

        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern int NumLevels
        {
            [global::System.Runtime.InteropServices.DispId(28)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns three _sIdList structs in one call, and the second and third are named for
        /// element and face ids. As out parameters they need no initial value from the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(29)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetMemberIds(out global::Melmedex.Common.Interop.FEControllerObjects._sIdList psIdList, out global::Melmedex.Common.Interop.FEControllerObjects._sIdList psElemIdList, out global::Melmedex.Common.Interop.FEControllerObjects._sIdList psFaceIdList);

        /// <summary>
        /// Both results are out parameters marshaled as IDispatch objects, so the caller receives
        /// late-bound objects rather than typed arrays.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(30)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetAllIdsAsArray([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppIDispatch, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object ppIDispatch2);

        [global::System.Runtime.InteropServices.DispId(31)]
        public virtual extern int NumIds
        {
            [global::System.Runtime.InteropServices.DispId(31)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Removes by component id, not by position, and reports nothing back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(32)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveCompFromAssm([global::System.Runtime.InteropServices.In] int lCompId);

        /// <summary>
        /// Commit takes no arguments. OnCommitted below is read-only and returns an IDispatch
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(33)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Commit();

        [global::System.Runtime.InteropServices.DispId(34)]
        public virtual extern object OnCommitted
        {
            [global::System.Runtime.InteropServices.DispId(34)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This member and the ones below come from global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence and carry no
        /// DispId, so they are reached through that interface's vtable, not by dispatch id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

        /// <summary>
        /// Unlike SaveData, LoadData takes a uint version alongside the stream, and it is passed to
        /// the native object unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.In] uint version);

        /// <summary>
        /// PID, Class and Version are read-only uint getters. Each read is a native call, and the
        /// wrapper does not cache the results.
        /// </summary>
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
