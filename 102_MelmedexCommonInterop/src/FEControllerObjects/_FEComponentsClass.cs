/*
 * Wraps a creatable COM object that acts as a collection of IFEComponent objects. It offers lookup
 * and removal either by position or by id, plus id generation, per-category counts and
 * assembly-membership calls. The managed class holds no list and forwards every member to the
 * native object, which is created from the CLSID in the Guid attribute when new runs.
 * Position-based members (get_Item, Remove) and id-based ones (get_ItemById, RemoveById,
 * GetComponentObj, GetComponentObjOfType) take different integers, so an index must not be passed
 * where an id is expected.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// TypeLibType 2 is FCanCreate. ClassInterfaceType.None leaves no class interface, so callers
    /// reach members through IFEComponents or the persistence interface, and each cast is a
    /// QueryInterface on the native object.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.Guid("75a142e8-fc84-449c-8ecc-91c395f432b7")]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _FEComponentsClass : IFEComponents, global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        /// <summary>
        /// Count is read-only, and every read calls the native object. A loop bounded by Count
        /// should read it once unless the loop adds or removes items.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Item is an indexed property, so it appears as a get_ method. lIndex is a position whose
        /// base and range are decided by the native object, and an index the native side rejects
        /// comes back as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFEComponent get_Item([global::System.Runtime.InteropServices.In] int lIndex);

        /// <summary>
        /// Looks an item up by its component id rather than its position, so the same integer can
        /// select different items here and in get_Item.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFEComponent get_ItemById([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// Model is held as an IFEModel interface pointer, so both reading and setting it exchange
        /// pointers with the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern IFEModel Model
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(4)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Read-only and marshaled as an IDispatch object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object OnModified
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Passes the component as an interface pointer. The wrapper does not assign an id, check
        /// for duplicates or check its Id against GenerateUniqueId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEComponent pIFEComponent);

        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();

        /// <summary>
        /// Returns an int id produced by the native object. The wrapper does not record or reserve
        /// it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GenerateUniqueId();

        /// <summary>
        /// Returns the component through an out parameter, whereas get_ItemById and
        /// GetComponentObjOfType return it as the method result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetComponentObj([global::System.Runtime.InteropServices.In] int lId, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out IFEComponent ppIFEComponent);

        /// <summary>
        /// Remove uses a position and RemoveById uses a component id. Passing an id to Remove
        /// selects whatever item sits at that position, if any.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.In] int lIndex);

        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveById([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// Adds an int lType to the id lookup. The wrapper passes both ints unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IFEComponent GetComponentObjOfType([global::System.Runtime.InteropServices.In] int lId, [global::System.Runtime.InteropServices.In] int lType);

        /// <summary>
        /// Another indexed property, exposed as a get_ method. The category crosses as its
        /// underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_CountForCategory([global::System.Runtime.InteropServices.In] _eCompCategory eCompCategory);

        /// <summary>
        /// Despite its name it returns only a bool, marshaled as VARIANT_BOOL, and not an assembly
        /// id.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool BelongsToWhatAssembly([global::System.Runtime.InteropServices.In] int lId);

        /// <summary>
        /// The assembly id comes first and the item id second, and because both are plain ints,
        /// swapping them would still compile.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveItemFromAssembly([global::System.Runtime.InteropServices.In] int lAsmId, [global::System.Runtime.InteropServices.In] int lItemId);

        /// <summary>
        /// Takes a source collection and two ints, lMaxNodeId and lMaxElemId, all passed unchanged
        /// to the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyContentsFrom([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IFEComponents pIFEComponents, [global::System.Runtime.InteropServices.In] int lMaxNodeId, [global::System.Runtime.InteropServices.In] int lMaxElemId);

        /// <summary>
        /// Persistence members with no DispId, reached through the global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
        /// vtable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);

        /// <summary>
        /// LoadData takes a uint version with the stream, while SaveData takes none.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.In][global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.In] uint version);

        /// <summary>
        /// PID, Class and Version are read-only uint getters, and each one is a fresh native call.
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
