/*
 * Declares managed wrappers for five native COM classes. Each wrapper holds no managed state and
 * carries the CLSID of its native class in GuidAttribute. Constructing one makes the runtime
 * create the native object, and every member is an extern InternalCall stub that the runtime
 * forwards to that object through the interface the member implements. All classes except the
 * error helper also implement the multiplatform persistence interface, so their native state can
 * be written to a stream with SaveData and read back with LoadData. Collections and properties
 * take and return their items as COM interface pointers to native objects, not as managed copies.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    /// <summary>
    /// ComImport with GuidAttribute makes this a runtime-callable wrapper: `new
    /// _FEErrorHelperClass()` asks COM to create the native class registered under this CLSID and
    /// throws if none is registered. ClassInterfaceType.None means no class interface is generated,
    /// so the native object is reached only through IFEErrorHelper; FCanCreate marks the class as
    /// creatable by clients.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("b9558895-9e47-4667-a085-2680c6a969fb")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public  class _FEErrorHelperClass : Melmedex.Common.Interop.FEControllerObjects.IFEErrorHelper
    {
        
        
        /// <summary>
        /// The message is marshaled as a BSTR that lives for the duration of the call, and a null
        /// string arrives on the native side as a null BSTR. DispId 1 is the identity that
        /// late-bound callers use to invoke this method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetError([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bsErrorMsg);
    }
    /// <summary>
    /// Wraps one force or moment record. It also implements global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence, so the
    /// native object can write itself to a multiplatform stream and read itself back.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("d3240faa-cb8f-42e9-86b6-f3008c2e226c")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  class _FEForceClass : Melmedex.Common.Interop.FEControllerObjects.IFEForce, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        /// <summary>
        /// Id is read and written under the same DispId 1; IDispatch tells the getter from the
        /// setter by invoke kind (property get versus property put), not by a second number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id
        {
            // Like every accessor in this file, the getter has no managed body: InternalCall hands
            // the call to the runtime, which forwards it to the native object, so no managed check
            // or default applies to the value.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The [In] on the implicit value parameter marks it as sent to the native object only,
            // with nothing copied back into the caller's variable after the call.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ForceX, ForceY and ForceZ use DispIds 2 to 4 and marshal as 8-byte doubles with no
        /// conversion, so the native object receives exactly the bits that were set here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern double ForceX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Each member states its DispId explicitly, so moving these declarations within the class
        /// does not renumber their dispatch identities.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern double ForceY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern double ForceZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Set is an int under DispId 5 in this class. The collection class below declares its own
        /// Set under DispId 4, so the same name maps to different dispatch identities in the two
        /// classes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int Set
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Component is marshaled as an interface pointer in both directions. Reading it yields a
        /// wrapper over the native component object, so changes made through the returned reference
        /// act on that native object, and a null pointer from the native side arrives as null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEComponent Component
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The setter hands the caller's object to native code as an IFEComponent interface
            // pointer. The managed side keeps no field of its own, so reading Component afterwards
            // asks the native object again.
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// ComponentId declares only a getter under DispId 7, so assigning it does not compile and
        /// no property-put entry exists for it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int ComponentId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ForceType is typed by the _eLoadType enum, which marshals as its underlying integer. A
        /// value cast from an integer outside the enum's named members is passed through unchanged,
        /// because no managed check sits in between.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern _eLoadType ForceType
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// MomentX to MomentZ take DispIds 9 to 11. They are not contiguous with ForceX to ForceZ
        /// (2 to 4) because Set, Component, ComponentId and ForceType occupy 5 to 8.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern double MomentX
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern double MomentY
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern double MomentZ
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Migrate is the only method here with a DispId in this class's own numbering, 12. The
        /// persistence members below carry none because their dispatch identities come from
        /// global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Migrate();
        
        /// <summary>
        /// SaveData carries no DispId here. A call made on this class reaches the native object
        /// through the persistence interface it implements, and the stream is passed as an
        /// IAnsMultiplatformStream interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        /// <summary>
        /// The version is passed unchanged as an unsigned 32-bit value. Because the method returns
        /// nothing and has no out parameter, a failed native read can reach the caller only as an
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.InAttribute()] uint version);
        
        /// <summary>
        /// PID, Class and Version are read-only unsigned values supplied by the native object. As
        /// uint they range from 0 to 4294967295, so an unchecked cast to int turns large values
        /// negative; for example, 4294967295 becomes -1.
        /// </summary>
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Version has no setter here, so the version number passed to LoadData is chosen by the
        /// caller, not stored on the managed side.
        /// </summary>
        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Declares a collection-shaped wrapper that offers Count, lookups by position (get_Item) and
    /// by identifier (get_ItemById, GetForceObj), Add, Clear, and removal by position or
    /// identifier. Positions and identifiers are both plain ints, so the compiler cannot catch one
    /// being passed where the other is meant.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0f0637de-6823-473e-ad97-ef022df8dae2")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  class _FEForcesClass : Melmedex.Common.Interop.FEControllerObjects.IFEForces, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        /// <summary>
        /// Count is read-only. Read it again after Add, Remove, RemoveById, Clear or
        /// CopyContentsFrom instead of reusing a value cached from before those calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_Item forwards lIndex unchanged, with no managed range check, and returns the element
        /// as an IFEForce reference that wraps the native object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEForce get_Item([global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// get_ItemById has DispId 3 and takes an identifier, while get_Item has DispId 2 and takes
        /// a position. The two signatures are identical apart from the parameter name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEForce get_ItemById([global::System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// The collection's Set is a read-write int under DispId 4. Setting it here is a separate
        /// call from setting Set on any individual force.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int Set
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Add sends pIFEForce as an interface pointer. Adding the same object twice sends the same
        /// pointer twice, and the native object decides how such duplicates are handled.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEForce pIFEForce);
        
        /// <summary>
        /// Clear takes no arguments. IFEForce references fetched earlier each hold a COM reference
        /// of their own through their wrappers, so they stay usable as references after the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// GetForceObj looks an item up by lId like get_ItemById, but it returns the item through
        /// an out parameter that only the native side writes. The caller must supply an out
        /// variable, as in `forces.GetForceObj(7, out var f)`.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetForceObj([global::System.Runtime.InteropServices.InAttribute()] int lId, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.FEControllerObjects.IFEForce ppIFEForce);
        
        /// <summary>
        /// Remove takes a position, and RemoveById below takes an identifier. Passing an Id to
        /// Remove still compiles, because both parameters are int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveById([global::System.Runtime.InteropServices.InAttribute()] int lId);
        
        /// <summary>
        /// The source collection arrives as an IFEForces interface pointer, together with two
        /// unit-system codes that are plain ints with no managed enum or check. The caller must
        /// therefore pass values the native object accepts, in the order master code first, then
        /// target code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void CopyContentsFrom([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEForces pIFEForces, [global::System.Runtime.InteropServices.InAttribute()] int lMasterUnitSystem, [global::System.Runtime.InteropServices.InAttribute()] int lUnitSystem);
        
        /// <summary>
        /// The collection's persistence calls are separate from those of each IFEForce it holds,
        /// and each goes through the interface implemented by the object it is called on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.InAttribute()] uint version);
        
        /// <summary>
        /// PID, Class and Version on the collection are read-only uint values, with the same 0 to
        /// 4294967295 range and the same hazard when cast to int as on the single force.
        /// </summary>
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Declares a wrapper that pairs int keys with int map values (Insert, Delete) and resolves a
    /// key either to an IFEBody reference (FindBody) or to an int (FindBodyId). It also takes an
    /// IFEBodies collection through a write-only property and implements the same persistence
    /// interface as the force classes.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("6616b901-add0-4bc6-b919-5f2ba074fd2a")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  class _FEGeomToBodyMapClass : Melmedex.Common.Interop.FEControllerObjects.IFEGeomToBodyMap, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Bodies declares only a setter, so the assigned collection cannot be read back through
        /// this class; keep a separate reference if it is needed later.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEBodies Bodies
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Insert takes key first and map second, both as int. Swapping the arguments compiles
        /// silently.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Insert([global::System.Runtime.InteropServices.InAttribute()] int key, [global::System.Runtime.InteropServices.InAttribute()] int map);
        
        /// <summary>
        /// Delete needs only the key that was used with Insert.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Delete([global::System.Runtime.InteropServices.InAttribute()] int key);
        
        /// <summary>
        /// FindBody returns an interface reference that wraps the native body. A null pointer from
        /// the native side arrives as null, so check the result before use.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEBody FindBody([global::System.Runtime.InteropServices.InAttribute()] int key);
        
        /// <summary>
        /// FindBodyId takes the same kind of key as FindBody but returns a plain int, so no wrapper
        /// object is created for the body.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindBodyId([global::System.Runtime.InteropServices.InAttribute()] int lKey);
        
        /// <summary>
        /// SaveData and LoadData reach the native map through the persistence interface. Without a
        /// getter for Bodies, the managed side cannot check what collection is set before saving.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.InAttribute()] uint version);
        
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Declares a wrapper with three identifiers, Id, ProtoId and TopoId, under DispIds 1 to 3,
    /// plus the persistence members shared with the other record classes.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("38bfcb01-e2a0-4fe2-a0d9-332ddbc21cae")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  class _FEGeometricEntityDataClass : Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityData, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Id
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ProtoId is a signed int like Id, read and written under DispId 2.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ProtoId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// TopoId is uint while Id and ProtoId are int, so values above 2147483647 fit here but not
        /// in the other two. For example, 3000000000 is a valid TopoId, yet an unchecked cast to
        /// int turns it into -1294967296.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern uint TopoId
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The persistence members carry no DispId. Calls on this class reach the native object
        /// through the persistence interface, with the stream passed as an interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.InAttribute()] uint version);
        
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    /// <summary>
    /// Declares a collection-shaped wrapper for IFEGeometricEntityData items. It offers Count,
    /// lookup by number (get_Item) and by identifier (get_ItemById), a reverse lookup from item to
    /// int (get_IndexOf), Add and Clear, plus the persistence members; it declares no remove
    /// methods.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("372f4f64-c878-484e-b30c-b62d3fe0b791")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public  class _FEGeometricEntityDataCollectionClass : Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityDataCollection, Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence
    {
        
        /// <summary>
        /// Count is read-only under DispId 1. Read it again after Add or Clear instead of reusing a
        /// cached value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count
        {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_Item takes lNum under DispId 2 and forwards it with no managed range check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityData get_Item([global::System.Runtime.InteropServices.InAttribute()] int lNum);
        
        /// <summary>
        /// Add sends pThk as an interface pointer to the native collection, and the method returns
        /// nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityData pThk);
        
        /// <summary>
        /// Clear takes no arguments. Item references fetched before the call keep their own COM
        /// references through their wrappers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// get_ItemById has DispId 5 and get_Item has DispId 2. Both take one int, so the compiler
        /// cannot catch a value meant for one being passed to the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityData get_ItemById([global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// get_IndexOf runs opposite to get_Item: it takes an item as an interface pointer and
        /// returns an int. What it returns for an item the collection does not hold is decided by
        /// the native side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_IndexOf([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.FEControllerObjects.IFEGeometricEntityData pThk);
        
        /// <summary>
        /// SaveData and LoadData on this collection are separate calls from those on each item, and
        /// each is routed through the persistence interface of the object it is called on.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SaveData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadData([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream, [global::System.Runtime.InteropServices.InAttribute()] uint version);
        
        /// <summary>
        /// PID, Class and Version are read-only uint values with no setter and no DispId here,
        /// supplied by the native object through the persistence interface.
        /// </summary>
        public virtual extern uint PID
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Class
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern uint Version
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
