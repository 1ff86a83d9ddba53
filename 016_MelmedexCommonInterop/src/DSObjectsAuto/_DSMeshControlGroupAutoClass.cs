/*
 * Wraps a COM mesh control group object for managed callers. Creating the class asks COM to
 * activate the server registered under its GUID. Each extern property or method call is then
 * passed by the runtime to that object through the IDSMeshControlGroupAuto interface it
 * implements. The class declares no fields, so values read here come back from the COM object and
 * values written are stored there. Its members cover mesh settings, commands that mesh, preview,
 * export or repair, index-based worksheet and mesh-quality tables split into get_/set_ method
 * pairs, and read-only statistics. Several methods take a DispId and report on the property
 * carrying that id.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ComImport forbids managed bodies, which is why the members are declared extern. It also
    /// makes `new` perform COM activation, using the GUID on this class as the class id. If no
    /// server is registered under that id, construction throws instead of returning an object.
    /// TypeLibType 2 is TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable.
    /// ClassInterface 0 is ClassInterfaceType.None, so no extra class interface is generated and
    /// COM clients reach the object through the interface named in the base list.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType((System.Int16)(2))]
    [System.Runtime.InteropServices.ClassInterface((System.Int16)(0))]
    [System.Runtime.InteropServices.Guid("111f1c9b-6235-429e-8e94-7f5f525c2676")]
    public class _DSMeshControlGroupAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSMeshControlGroupAuto
    {
        /// <summary>
        /// DispId 1 appears on the property and again on each accessor. COM Automation tells a
        /// property get from a property put by invoke kind, not by id, so the getter and setter
        /// must carry the same number. The other two-accessor properties below follow the same
        /// pattern. BStr marshaling converts between the managed string and a COM BSTR in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern System.String Name
        {
            // The marshaler copies the BSTR returned by the COM object into a managed string and
            // then releases it. Callers receive an ordinary string and have no COM memory to free.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The [In] attribute makes the value flow one way. The marshaler allocates a BSTR for
            // the call and releases it when the call returns, so the COM side has to copy the text
            // if it keeps it.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Only a get accessor is declared, so assigning ID is a compile-time error in C# rather
        /// than a failed COM call. The Int32 passes through from the COM object without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern System.Int32 ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }
        /// <summary>
        /// Read-only like ID. State further down is typed as eObjectState, but this value carries
        /// no enum type here, so callers compare raw Int32 numbers whose meanings are set by the
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern System.Int32 Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
        }
        /// <summary>
        /// MarshalAs IDispatch wraps the COM object's dispatch pointer in a runtime callable
        /// wrapper typed as object. To use it, either cast it to a COM interface or call it late
        /// bound. The cast performs a QueryInterface and throws InvalidCastException if the object
        /// does not support that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Returned the same way as Parent, as an IDispatch-backed object. No concrete interface is
        /// declared for it here, so the cast a caller applies decides which members are reachable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// DispIds in this class do not follow source order; this property uses 91, placed between
        /// 5 and 108. Late-bound dispatch calls bind by id, so changing a number here breaks
        /// callers that use it. That includes the get_*ByDispid lookups and IsPropertyVisible,
        /// which take these ids as keys.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        public virtual extern System.Int32 PhysicsPreference
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(91)]
            set;
        }
        /// <summary>
        /// The Int32 passes straight through with no range check on the managed side. An
        /// out-of-range number therefore reaches the COM object unchanged. If the object rejects it
        /// with a failing HRESULT, the runtime raises that as an exception, typically COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        public virtual extern System.Int32 SolverPreference
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(108)]
            set;
        }
        /// <summary>
        /// No managed field caches this value. Each read and each write is a separate call across
        /// the COM boundary, so reading it inside a loop costs one interop call per read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern System.Int32 Relevance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            set;
        }
        /// <summary>
        /// Relevance uses DispId 10 and this property uses 92. They share a name stem but are
        /// independent members, so writing one does not go through the other's accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        public virtual extern System.Int32 RelevanceCenter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(92)]
            set;
        }
        /// <summary>
        /// The inflation settings are spread over many Int32, Double and Boolean properties with
        /// scattered DispIds: 44, 45, 111 to 126, and 37 to 43. A caller configuring inflation
        /// writes them one call at a time. This class offers no batch or transaction around those
        /// writes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        public virtual extern System.Int32 AutomaticInflation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(44)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(44)]
            set;
        }
        /// <summary>
        /// DispId 70 doubles as a lookup key. For example, get_UnitStringByDispid(70) and
        /// get_UnitTypeByDispid(70) ask about this ElementSize property, because 70 is the id it
        /// carries here. The value itself crosses as a plain 8-byte double, with no unit conversion
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        public virtual extern System.Double ElementSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(70)]
            set;
        }
        /// <summary>
        /// DispIds 73 and 74 sit next to each other, on this property and ElementOrder. Both are
        /// Int32 values with getters and setters and no enum type, so callers pass raw numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        public virtual extern System.Int32 ShapeChecking
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(73)]
            set;
        }
        /// <summary>
        /// Read and written as a raw Int32. There is no managed enum or validation, so the set of
        /// accepted values is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(74)]
        public virtual extern System.Int32 ElementOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(74)]
            set;
        }
        /// <summary>
        /// System.Boolean in a COM interface marshals by default as VARIANT_BOOL, which the COM
        /// side stores as -1 for true and 0 for false. The marshaler converts in both directions,
        /// so managed callers work with true and false.
        /// </summary>
        [System.Runtime.InteropServices.DispId(81)]
        public virtual extern System.Boolean StraightSideElement
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(81)]
            set;
        }
        /// <summary>
        /// This flag shares a name with InitializeMeshMorphingServices (DispId 130) and
        /// MorphingFrequency (DispId 205). No code here ties them together, so whether the flag
        /// must be set before that method is called is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(129)]
        public virtual extern System.Boolean MeshMorphing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(129)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(129)]
            set;
        }
        /// <summary>
        /// The type is a signed Int32, so the declaration admits negative values and no managed
        /// check limits them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(79)]
        public virtual extern System.Int32 NumberOfRetries
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(79)]
            set;
        }
        /// <summary>
        /// This Int32 is distinct from RigidBodyFaceMeshType (DispId 138) further down. Each has
        /// its own getter and setter and they are written separately.
        /// </summary>
        [System.Runtime.InteropServices.DispId(128)]
        public virtual extern System.Int32 RigidBodyBehavior
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(128)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(128)]
            set;
        }
        /// <summary>
        /// The pinch settings use mixed types. This one and PinchGenerateOnRefresh are Int32, while
        /// PinchTolerance is Double. Callers therefore pass integers here, even though other
        /// switches in the class take Boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern System.Int32 PinchUseSheetThickness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(34)]
            set;
        }
        /// <summary>
        /// The tolerance crosses as an 8-byte double. The pinch commands further down, AutoPinch
        /// and SetAddPinchControlGeom, receive no tolerance argument, so any tolerance they use
        /// must come from object state rather than from their parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(75)]
        public virtual extern System.Double PinchTolerance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(75)]
            set;
        }
        /// <summary>
        /// An Int32, like PinchUseSheetThickness, so values other than 0 and 1 pass through without
        /// a managed check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(76)]
        public virtual extern System.Int32 PinchGenerateOnRefresh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(76)]
            set;
        }
        /// <summary>
        /// This is a signed 32-bit count. The declaration cannot represent a value above
        /// Int32.MaxValue (2,147,483,647), and the getter returns whatever Int32 the COM object
        /// reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern System.Int32 Nodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            get;
        }
        /// <summary>
        /// This is a read-only signed count like Nodes. The per-type counts near the end of the
        /// class, such as NumTet4 and NumHex8, are separate properties. Nothing here sums them or
        /// checks them against this total.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern System.Int32 Elements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(14)]
            get;
        }
        /// <summary>
        /// MarshalAs Struct means the COM side returns a VARIANT. The marshaler converts it to the
        /// matching managed value, for example a wrapper for an object or an array for a SAFEARRAY.
        /// This differs from the sibling collections, which return IDispatch directly, so callers
        /// should inspect the runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern object MeshControls
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(16)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        /// <summary>
        /// A read/write Int32 with DispId 77; the value crosses unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(77)]
        public virtual extern System.Int32 InitialSizeSeed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(77)]
            set;
        }
        /// <summary>
        /// SmoothingOption, TransitionOption and SpanAngleOption use consecutive DispIds 93, 94 and
        /// 95. Each is a separate Int32 property with its own getter and setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        public virtual extern System.Int32 SmoothingOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(93)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(93)]
            set;
        }
        /// <summary>
        /// TransitionOption (94) is not TransitionSF (107) or TransitionRatio (136). The three are
        /// different members with different types, so writing one does not touch the others.
        /// </summary>
        [System.Runtime.InteropServices.DispId(94)]
        public virtual extern System.Int32 TransitionOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(94)]
            set;
        }
        /// <summary>
        /// A raw Int32 with no enum type, like the other option properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        public virtual extern System.Int32 SpanAngleOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(95)]
            set;
        }
        /// <summary>
        /// DispId 104 begins a run of 104 to 107. The three Double properties that follow,
        /// SpanningAngleSF, MinSizeSF and TransitionSF, take ids 105 to 107.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        public virtual extern System.Int32 AdvancedSizeFunction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(104)]
            set;
        }
        /// <summary>
        /// The value crosses as an 8-byte double with no unit handling on the managed side. Its
        /// unit can be looked up with get_UnitStringByDispid(105).
        /// </summary>
        [System.Runtime.InteropServices.DispId(105)]
        public virtual extern System.Double SpanningAngleSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(105)]
            set;
        }
        /// <summary>
        /// MinSizeSF is one of several size values: MaxSizeSF (135), ProximityMinSizeSF (201) and
        /// the derived GetDisplayInternalMinSize method. No managed code relates them, so any
        /// ordering between minimum and maximum is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(106)]
        public virtual extern System.Double MinSizeSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(106)]
            set;
        }
        /// <summary>
        /// A read/write Double with DispId 107, distinct from the Int32 TransitionOption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(107)]
        public virtual extern System.Double TransitionSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(107)]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so this double can be read but not assigned from managed
        /// code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(78)]
        public virtual extern System.Double MinEdgeSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(78)]
            get;
        }
        /// <summary>
        /// A read/write Int32 with DispId 120, passed through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        public virtual extern System.Int32 MultiBodyOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            set;
        }
        /// <summary>
        /// DispId 45 sits next to AutomaticInflation's 44. Both are Int32, not Boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        public virtual extern System.Int32 ComponentSelectionInflation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(45)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(45)]
            set;
        }
        /// <summary>
        /// DispId 111 begins a group of inflation parameters in the 111 to 126 range, mixing Int32
        /// and Double types.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        public virtual extern System.Int32 InflationOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(111)]
            set;
        }
        /// <summary>
        /// The height crosses as a double. Its unit can be looked up with get_UnitTypeByDispid(112)
        /// or get_UnitStringByDispid(112).
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        public virtual extern System.Double FirstLayerHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(112)]
            set;
        }
        /// <summary>
        /// MaximumLayers (114) and NumLayers (115) are both read/write Int32 values. The class
        /// keeps no relation between them, so a NumLayers value above MaximumLayers is not stopped
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        public virtual extern System.Int32 MaximumLayers
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(114)]
            set;
        }
        /// <summary>
        /// An independent Int32 with DispId 115. LayersInThinRegion (DispId 141) further down is
        /// another separate layer count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(115)]
        public virtual extern System.Int32 NumLayers
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(115)]
            set;
        }
        /// <summary>
        /// A read/write double, paired by name with ExpansionType (DispId 119), which is a separate
        /// Int32 property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        public virtual extern System.Double ExpansionFactor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(117)]
            set;
        }
        /// <summary>
        /// The thickness crosses as a double, and its unit can be looked up through DispId 118.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        public virtual extern System.Double MaximumThickness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(118)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(118)]
            set;
        }
        /// <summary>
        /// A raw Int32 with DispId 122 and no managed enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId(122)]
        public virtual extern System.Int32 InflationAlgorithm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(122)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(122)]
            set;
        }
        /// <summary>
        /// A Boolean marshaled as VARIANT_BOOL, unlike the Int32 inflation switches around it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(126)]
        public virtual extern System.Boolean AdvancedInflationOptions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(126)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(126)]
            set;
        }
        /// <summary>
        /// DispIds 37 to 43 form a block of inflation settings: CollisionAvoidance, FixFirstLayer,
        /// UsePostSmoothing, SmoothingIterations, InflationAspectRatio, InflationMaximumAngle and
        /// InflationFilletRatio. Their order in source differs from their id order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern System.Int32 CollisionAvoidance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(37)]
            set;
        }
        /// <summary>
        /// An Int32 with DispId 38, passed unchanged in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern System.Int32 FixFirstLayer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(38)]
            set;
        }
        /// <summary>
        /// A read/write double. FirstAspectRatio (158) and LastAspectRatio (177) further down are
        /// separate aspect-ratio properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern System.Double InflationAspectRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            set;
        }
        /// <summary>
        /// The value crosses as a double with DispId 125, and no managed check is made.
        /// </summary>
        [System.Runtime.InteropServices.DispId(125)]
        public virtual extern System.Double InflationGapFactor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(125)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(125)]
            set;
        }
        /// <summary>
        /// An Int32 with DispId 119 that sits beside the Double ExpansionFactor. Callers set them
        /// with separate calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(119)]
        public virtual extern System.Int32 ExpansionType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(119)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(119)]
            set;
        }
        /// <summary>
        /// An angle carried as a double. This class applies no degree or radian conversion; the
        /// unit can be queried through get_UnitStringByDispid(42).
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern System.Double InflationMaximumAngle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(42)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 43.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        public virtual extern System.Double InflationFilletRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(43)]
            set;
        }
        /// <summary>
        /// An Int32 with DispId 39. SmoothingIterations (40) is the adjacent count, and the two are
        /// written independently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern System.Int32 UsePostSmoothing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(39)]
            set;
        }
        /// <summary>
        /// A signed Int32, so the declaration admits zero and negative counts without a managed
        /// check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern System.Int32 SmoothingIterations
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(40)]
            set;
        }
        /// <summary>
        /// DispId 159 precedes the GoCart settings at 160 to 162, 165 and 178. Those are spread
        /// through the class rather than grouped.
        /// </summary>
        [System.Runtime.InteropServices.DispId(159)]
        public virtual extern System.Int32 AssemblyMeshingMethod
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(159)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(159)]
            set;
        }
        /// <summary>
        /// A raw Int32 option, the first of the GoCart-suffixed settings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        public virtual extern System.Int32 FeatureCaptureOptionGoCart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(160)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(160)]
            set;
        }
        /// <summary>
        /// The angle crosses as a double; the unit can be queried through DispId 161.
        /// </summary>
        [System.Runtime.InteropServices.DispId(161)]
        public virtual extern System.Double FeatureAngleGoCart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(161)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(161)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 162.
        /// </summary>
        [System.Runtime.InteropServices.DispId(162)]
        public virtual extern System.Double SagToleranceGoCart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(162)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(162)]
            set;
        }
        /// <summary>
        /// Takes a selection-manager object marshaled as IDispatch and a DSMeshControls enum, which
        /// marshals as its underlying integer. It returns an IDispatch-backed object. Passing a
        /// managed object that is not COM-visible for the first argument makes the marshaler
        /// produce a dispatch wrapper for it, or fail if it cannot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMeshControl([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgrDisp, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSMeshControls ControlType);
        /// <summary>
        /// Takes no arguments and returns an IDispatch-backed object. Comments (DispId 17) further
        /// down is the matching read-only collection property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        /// <summary>
        /// The IAnsProgress argument marshals as a COM interface pointer. bUpdate crosses as a
        /// 32-bit integer rather than a Boolean, so callers pass an int. This class waits on
        /// nothing itself; the call returns when the COM method returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual extern void MeshParts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [System.Runtime.InteropServices.In] System.Int32 bUpdate);
        /// <summary>
        /// A read-only IDispatch collection, like Figures (18) and Images (88). Each read is a
        /// fresh interop call that returns a wrapped object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern object Comments
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(17)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Returned as an IDispatch-backed object. AddFigure (DispId 27) is the related method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern object Figures
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(18)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Parameters (DispId 6) and ParameterSet (DispId 8) are separate read-only IDispatch
        /// properties. Both come back as object, and their interfaces are not declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The enum is marshaled as its underlying integer, so a number the COM object returns that
        /// has no named eObjectState member still arrives as a valid enum value. A switch over
        /// State should therefore keep a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
        }
        /// <summary>
        /// Takes no arguments and returns an IDispatch-backed object, like AddComment and AddImage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        /// <summary>
        /// A read-only VARIANT_BOOL flag. It is a separate member from MeshControlGroupMeshState
        /// (DispId 203) further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern System.Boolean HasMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            get;
        }
        /// <summary>
        /// The Preview* methods here take a selection-manager object marshaled as IDispatch and
        /// return nothing. Any result they produce is not returned through this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern void PreviewDefeature([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// Same signature as PreviewDefeature, with DispId 30; the argument is marshaled as
        /// IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern void PreviewSweepable([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// DispId 170 is out of sequence with the neighboring 28 and 30, but the signature matches
        /// the other selection-manager previews.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(170)]
        public virtual extern void PreviewMappable([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// SurfaceArea, Volume and NumSurfaces are read-only and each is fetched by its own call.
        /// The class has no snapshot read that returns them together.
        /// </summary>
        [System.Runtime.InteropServices.DispId(51)]
        public virtual extern System.Double SurfaceArea
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(51)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 52.
        /// </summary>
        [System.Runtime.InteropServices.DispId(52)]
        public virtual extern System.Double Volume
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(52)]
            get;
        }
        /// <summary>
        /// A signed Int32 count with no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(54)]
        public virtual extern System.Int32 NumSurfaces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(54)]
            get;
        }
        /// <summary>
        /// XCentroid, YCentroid and ZCentroid are three separate calls. A point built from them
        /// reads three values at three moments, so it is consistent only if the model does not
        /// change between the reads.
        /// </summary>
        [System.Runtime.InteropServices.DispId(60)]
        public virtual extern System.Double XCentroid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(60)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 61, read independently of the X and Z values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern System.Double YCentroid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(61)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 62.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern System.Double ZCentroid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(62)]
            get;
        }
        /// <summary>
        /// Unlike HasMesh and IsMeshing, this flag has a setter, so managed code can write it as
        /// well as read it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(80)]
        public virtual extern System.Boolean MeshingFailed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(80)]
            set;
        }
        /// <summary>
        /// MeshMetric is a writable Int32. MeshMetricMin, Max, Average and STDV (DispIds 56 to 59)
        /// are read-only doubles. Writing MeshMetric and then reading the four statistics takes
        /// five separate interop calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(55)]
        public virtual extern System.Int32 MeshMetric
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(55)]
            set;
        }
        /// <summary>
        /// A read-only double with DispId 56, one of the four statistics next to MeshMetric.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        public virtual extern System.Double MeshMetricMin
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(56)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 57.
        /// </summary>
        [System.Runtime.InteropServices.DispId(57)]
        public virtual extern System.Double MeshMetricMax
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(57)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 58.
        /// </summary>
        [System.Runtime.InteropServices.DispId(58)]
        public virtual extern System.Double MeshMetricAverage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(58)]
            get;
        }
        /// <summary>
        /// A read-only double with DispId 59.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        public virtual extern System.Double MeshMetricSTDV
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            get;
        }
        /// <summary>
        /// A read-only VARIANT_BOOL with DispId 63. Polling it in a loop makes one interop call per
        /// read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern System.Boolean IsMeshing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(63)]
            get;
        }
        /// <summary>
        /// Returned as an IDispatch-backed object, and read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(82)]
        public virtual extern object AssemblyMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(82)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A read-only IDispatch property with DispId 8, separate from Parameters (DispId 6).
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// The file name is marshaled in as a BSTR. The managed side neither checks nor resolves
        /// the path, so a relative path is interpreted by the COM server's process and its current
        /// directory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(86)]
        public virtual extern void LoadFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsFilename);
        /// <summary>
        /// Same path handling as LoadFromFile, with DispId 87.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(87)]
        public virtual extern void SaveToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsFilename);
        /// <summary>
        /// ClearMeshQueue and AddPartToMeshQueue are separate calls, and the class enforces no
        /// order between them. A queue of parts is built on the COM side by repeated
        /// AddPartToMeshQueue calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        public virtual extern void ClearMeshQueue();
        /// <summary>
        /// The prototype id crosses as an unsigned 32-bit integer, so negative values cannot be
        /// passed from a correctly typed caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern void AddPartToMeshQueue([System.Runtime.InteropServices.In] System.UInt32 cPrototypeId);
        /// <summary>
        /// Takes only a progress interface, unlike MeshParts, which also takes an Int32 update
        /// argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern void SurfaceMeshParts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// The two filters are unsigned 32-bit values passed by value. Whether they are combined as
        /// bits is decided by the COM object. They carry no In attribute, which makes no difference
        /// for value types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern void PreviewMeshControls(System.UInt32 ulFilter0, System.UInt32 ulFilter1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// A read-only IDispatch collection, paired by name with AddImage (DispId 36).
        /// </summary>
        [System.Runtime.InteropServices.DispId(88)]
        public virtual extern object Images
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(88)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Takes no arguments and returns an IDispatch-backed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(36)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        /// <summary>
        /// The file name is marshaled as a BSTR; this is a separate member from LoadFromFile and
        /// SaveToFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(89)]
        public virtual extern void UpdateFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsFilename);
        /// <summary>
        /// The default of false for vbWithSkinComponents is compiled into each C# call site that
        /// omits the argument. Changing the default here affects a caller only after that caller is
        /// recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern void WriteInputFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] System.Boolean vbWithSkinComponents = false);
        /// <summary>
        /// No DispId is declared, and EditorBrowsable Never hides it from IntelliSense while
        /// leaving it callable from code. Both arguments are 32-bit integers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void SetMeshingState([System.Runtime.InteropServices.In] System.Int32 iState, [System.Runtime.InteropServices.In] System.Int32 iPartIdx);
        /// <summary>
        /// The Write*File methods take a BSTR file name and return nothing. Any failure reported by
        /// the COM object surfaces as an exception rather than as a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(97)]
        public virtual extern void WriteFluentInputFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// The id crosses as an unsigned 32-bit integer and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(103)]
        public virtual extern void InvalidateState([System.Runtime.InteropServices.In] System.UInt32 iMethodId);
        /// <summary>
        /// Another preview method that takes a selection manager marshaled as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(123)]
        public virtual extern void PreviewAutoInflation([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// The progress interface carries an explicit In attribute and is marshaled as a COM
        /// interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(127)]
        public virtual extern void AutoPinch([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// Takes no arguments. ForceUpdateMeshStatesLogic (DispId 312) is a separate member that
        /// takes a Boolean refreshAssembly argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(131)]
        public virtual extern void ForceUpdateMeshStates();
        /// <summary>
        /// Takes only a progress interface, marshaled as a COM interface pointer with In.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(130)]
        public virtual extern void InitializeMeshMorphingServices([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// The file name is marshaled as a BSTR with DispId 109. The capitalization PolyFlow
        /// differs from the PolyflowExportUnit property further down; the names are left as they
        /// stand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(109)]
        public virtual extern void WritePolyFlowInputFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// Same BSTR file-name signature as the other Write* methods, with DispId 132.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(132)]
        public virtual extern void WriteCGNSInputFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// Takes a progress interface without the In attribute, which is the default direction for
        /// an interface parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(133)]
        public virtual extern void PreviewInflation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// A read/write double with DispId 134.
        /// </summary>
        [System.Runtime.InteropServices.DispId(134)]
        public virtual extern System.Double NumCellGapSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(134)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(134)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 135. GetMaxSizeEitherUserOrCalculated (DispId 140) is a
        /// separate method that returns a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(135)]
        public virtual extern System.Double MaxSizeSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(135)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(135)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 136, separate from TransitionSF and TransitionOption.
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        public virtual extern System.Double TransitionRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(136)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(136)]
            set;
        }
        /// <summary>
        /// A read-only VARIANT_BOOL with DispId 137.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        public virtual extern System.Boolean UsingWB2Filters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(137)]
            get;
        }
        /// <summary>
        /// A read/write Int32 with DispId 138.
        /// </summary>
        [System.Runtime.InteropServices.DispId(138)]
        public virtual extern System.Int32 RigidBodyFaceMeshType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(138)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(138)]
            set;
        }
        /// <summary>
        /// A read/write double. Its unit can be queried through get_UnitStringByDispid(139).
        /// </summary>
        [System.Runtime.InteropServices.DispId(139)]
        public virtual extern System.Double MaxFaceElementSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(139)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(139)]
            set;
        }
        /// <summary>
        /// This is declared as a method rather than a read-only property. Callers therefore write
        /// GetMaxSizeEitherUserOrCalculated() with parentheses, and late-bound clients invoke it as
        /// a method with DispId 140.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(140)]
        public virtual extern System.Double GetMaxSizeEitherUserOrCalculated();
        /// <summary>
        /// The plural name takes a single BSTR file name; how many files are written is decided by
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(142)]
        public virtual extern void WriteICEMInputFiles([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// A read-only IDispatch object with DispId 144.
        /// </summary>
        [System.Runtime.InteropServices.DispId(144)]
        public virtual extern object MeshMetricGraph
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(144)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// AttachGraphListeners and CleanMeshMetrics take no arguments and return nothing. The
        /// class enforces no order between them and MeshMetricGraph.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(145)]
        public virtual extern void AttachGraphListeners();
        /// <summary>
        /// Takes no arguments, with DispId 146.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(146)]
        public virtual extern void CleanMeshMetrics();
        /// <summary>
        /// Same BSTR file-name pattern, with DispId 147.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(147)]
        public virtual extern void WriteTGridGeometryFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// HasOverlappingNamedSelections (148) is a read-only check. DrawOverlappingNamedSelections
        /// (149) and RepairOverlappingNamedSelections (224) are separate calls, so reading this
        /// flag does not trigger either of them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(148)]
        public virtual extern System.Boolean HasOverlappingNamedSelections
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(148)]
            get;
        }
        /// <summary>
        /// Takes a selection manager marshaled as IDispatch, like the Preview* methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(149)]
        public virtual extern void DrawOverlappingNamedSelections([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// Returned as an IDispatch-backed object rather than a typed collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(150)]
        public virtual extern object PrototypeIdsWithOneElementThickness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(150)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// This method takes a DispId from this class and returns an Int32 unit type. For example,
        /// get_UnitTypeByDispid(75) asks about PinchTolerance, because 75 is its DispId. The get_
        /// prefix is part of the method name and does not make it a C# property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(151)]
        public virtual extern System.Int32 get_UnitTypeByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// Same key as get_UnitTypeByDispid, but the result comes back as a BSTR converted to a
        /// managed string. Passing 70 asks for the unit string of ElementSize.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(152)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_UnitStringByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// Takes a DispId and returns a BSTR name. Passing 1 refers to the Name property, whose
        /// DispId is 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(153)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_ParamNameByDispid([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// Takes a selection manager marshaled as IDispatch and an Int32 geometry type. The integer
        /// is passed unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(154)]
        public virtual extern void SetAddPinchControlGeom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgrDisp, [System.Runtime.InteropServices.In] System.Int32 GeomType);
        /// <summary>
        /// Another selection-manager preview, with DispId 155. SheetHoleRemoval and HoleTolerance
        /// follow it as the related settings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(155)]
        public virtual extern void PreviewHoleRemovable([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// A read/write Int32 with DispId 156.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        public virtual extern System.Int32 SheetHoleRemoval
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(156)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(156)]
            set;
        }
        /// <summary>
        /// A read/write double. Its unit can be queried through DispId 157.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        public virtual extern System.Double HoleTolerance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(157)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(157)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 158. LastAspectRatio uses DispId 177 further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(158)]
        public virtual extern System.Double FirstAspectRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(158)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(158)]
            set;
        }
        /// <summary>
        /// Takes an IAnsUINTColl collection of ids, marshaled as a COM interface pointer, and
        /// returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(163)]
        public virtual extern void CleanPartOrBody([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piDsIds);
        /// <summary>
        /// A read/write Int32 in the GoCart-suffixed group, with DispId 165.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        public virtual extern System.Int32 TessellationRefinementOptionGoCart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(165)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(165)]
            set;
        }
        /// <summary>
        /// The database version crosses as a signed 32-bit integer and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(166)]
        public virtual extern void CheckDataAfterResume([System.Runtime.InteropServices.In] System.Int32 iDatabaseVersion);
        /// <summary>
        /// A read/write double with DispId 168. AutoMeshDefeaturing (DispId 169) is the adjacent
        /// Int32 switch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(168)]
        public virtual extern System.Double MeshDefeatureTol
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(168)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(168)]
            set;
        }
        /// <summary>
        /// An Int32 rather than a Boolean, so callers pass an integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(169)]
        public virtual extern System.Int32 AutoMeshDefeaturing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(169)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(169)]
            set;
        }
        /// <summary>
        /// Takes no arguments and returns nothing; any outcome has to be read from other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(171)]
        public virtual extern void CheckMixedMethods();
        /// <summary>
        /// A read-only flag with DispId 172. FindMissingTessellations (DispId 173) is a separate
        /// call, and reading this flag does not invoke it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(172)]
        public virtual extern System.Boolean MissingTessellationVisited
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(172)]
            get;
        }
        /// <summary>
        /// Returns nothing. A caller reads NumMissingTessellations afterwards to learn how many
        /// were recorded on the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(173)]
        public virtual extern void FindMissingTessellations();
        /// <summary>
        /// A signed Int32 count that is read-only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(174)]
        public virtual extern System.Int32 NumMissingTessellations
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(174)]
            get;
        }
        /// <summary>
        /// The index crosses as a signed Int32, and the result is an IDispatch-backed object. The
        /// managed side does not check the index against NumMissingTessellations.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(175)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMissingTessellationComponent([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(176)]
        public virtual extern void DrawMissingTessellations();
        /// <summary>
        /// A read/write double with DispId 177.
        /// </summary>
        [System.Runtime.InteropServices.DispId(177)]
        public virtual extern System.Double LastAspectRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(177)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(177)]
            set;
        }
        /// <summary>
        /// A raw Int32 with DispId 178, the last of the GoCart-suffixed settings.
        /// </summary>
        [System.Runtime.InteropServices.DispId(178)]
        public virtual extern System.Int32 KeepSolidMeshGoCart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(178)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(178)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 179.
        /// </summary>
        [System.Runtime.InteropServices.DispId(179)]
        public virtual extern System.Int32 ProximitySFSources
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(179)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(179)]
            set;
        }
        /// <summary>
        /// Takes no arguments and returns nothing. NumNamedSelectionEntries can be read afterwards
        /// to see the entry count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(181)]
        public virtual extern void AddNamedSelectionList();
        /// <summary>
        /// A read-only signed count. The get_/set_WorkSheetNamedSelectionId pair takes a signed
        /// index, and this class does not check that index against the count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(183)]
        public virtual extern System.Int32 NumNamedSelectionEntries
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(183)]
            get;
        }
        /// <summary>
        /// A VARIANT_BOOL flag with DispId 188. DirectMeshingRecordingNumEntries (191) is a
        /// separate Int32 property that also has a setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188)]
        public virtual extern System.Boolean DirectMeshingRecording
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(188)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(188)]
            set;
        }
        /// <summary>
        /// This entry count has a setter as well as a getter, unlike NumNamedSelectionEntries, so
        /// managed code can write it directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(191)]
        public virtual extern System.Int32 DirectMeshingRecordingNumEntries
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(191)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(191)]
            set;
        }
        /// <summary>
        /// C# cannot declare a named indexed property, so the parameterized COM property with
        /// DispId 180 is exposed as a get_ and set_ method pair that share the id. The index is a
        /// signed Int32 and the id is an unsigned 32-bit value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(180)]
        public virtual extern System.UInt32 get_WorkSheetNamedSelectionId([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 180: index first, then the new unsigned value, matching the
        /// COM property-put argument order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(180)]
        public virtual extern void set_WorkSheetNamedSelectionId([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In] System.UInt32 newVal);
        /// <summary>
        /// No DispId is declared and EditorBrowsable Never hides it from IntelliSense. By contrast,
        /// DeleteScaffolderWorksheetEntry further down has DispId 287. The index is a signed Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void DeleteNamedSelectionList([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// Takes no arguments. DeleteNamedSelectionList removes a single index, while this method
        /// takes none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(184)]
        public virtual extern void ClearNamedSelectionList();
        /// <summary>
        /// The output path is marshaled as a BSTR and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(185)]
        public virtual extern void DumpMeshPropertiesToTextFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String outFile);
        /// <summary>
        /// Takes no arguments and returns an IDispatch-backed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(189)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddMeshWrapper();
        /// <summary>
        /// The progress argument defaults to null, so calls that omit it pass null to the COM
        /// object. The step crosses as a signed Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(190)]
        public virtual extern void WorksheetGenerateMeshAtStep([System.Runtime.InteropServices.In] System.Int32 step, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = default(Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress));
        /// <summary>
        /// Takes no arguments and returns nothing; any result must be read from other members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(193)]
        public virtual extern void WorksheetValidateRecording();
        /// <summary>
        /// The progress argument is optional and defaults to null, like
        /// WorksheetGenerateMeshAtStep, but this method takes no step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(196)]
        public virtual extern void MeshWorksheetGenerateMesh([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = default(Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress));
        /// <summary>
        /// A read/write Int32 with DispId 197.
        /// </summary>
        [System.Runtime.InteropServices.DispId(197)]
        public virtual extern System.Int32 TriangleSurfaceMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(197)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(197)]
            set;
        }
        /// <summary>
        /// DispId 229 is out of sequence with the neighboring 197 and 198. Dispatch binds by
        /// number, so its position in source does not matter to late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(229)]
        public virtual extern System.Boolean AsymMappedMeshEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(229)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(229)]
            set;
        }
        /// <summary>
        /// Only a getter is declared. The value is a raw Int32 rather than a Boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(198)]
        public virtual extern System.Int32 AssemblyMeshSewn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(198)]
            get;
        }
        /// <summary>
        /// An indexed COM property with DispId 199, split into get_ and set_ methods because C#
        /// lacks named indexers. Both the index and the value are signed Int32, not Boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(199)]
        public virtual extern System.Int32 get_MeshWorksheetNamedSelectionActive([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 199, taking the index and the new Int32 value in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(199)]
        public virtual extern void set_MeshWorksheetNamedSelectionActive([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// A read-only VARIANT_BOOL with DispId 200.
        /// </summary>
        [System.Runtime.InteropServices.DispId(200)]
        public virtual extern System.Boolean GeneratingMeshInSteps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(200)]
            get;
        }
        /// <summary>
        /// A read/write double with DispId 201, separate from MinSizeSF.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        public virtual extern System.Double ProximityMinSizeSF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(201)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(201)]
            set;
        }
        /// <summary>
        /// A method rather than a property, taking no arguments and returning a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(202)]
        public virtual extern System.Double GetDisplayInternalMinSize();
        /// <summary>
        /// A read-only flag with DispId 203, separate from HasMesh (DispId 19).
        /// </summary>
        [System.Runtime.InteropServices.DispId(203)]
        public virtual extern System.Boolean MeshControlGroupMeshState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(203)]
            get;
        }
        /// <summary>
        /// The tag members use their own id range: TagCount 10002, AddTag 10003, RemoveTag 10004,
        /// get_IsTagInUse 10005, and get_/set_Tag 10006. Tag indexes are unsigned 32-bit values,
        /// matching the UInt32 type of TagCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_Tag([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 10006. The new tag text is marshaled in as a BSTR after the
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10006)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// Takes a BSTR tag value and returns nothing, so a duplicate or rejected tag is not
        /// reported through a return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10003)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String newVal);
        /// <summary>
        /// A read/write Int32 with DispId 204.
        /// </summary>
        [System.Runtime.InteropServices.DispId(204)]
        public virtual extern System.Int32 IntersectionFeatureCreation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(204)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(204)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 205, related by name to MeshMorphing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(205)]
        public virtual extern System.Int32 MorphingFrequency
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(205)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(205)]
            set;
        }
        /// <summary>
        /// The tag text is marshaled as a BSTR. RemoveTag takes the text, while set_Tag addresses a
        /// tag by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10004)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToRemove);
        /// <summary>
        /// Takes the tag text as a BSTR and returns a VARIANT_BOOL converted to a Boolean. It is a
        /// method, so callers pass the tag as an argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10005)]
        public virtual extern System.Boolean get_IsTagInUse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String tagToCheck);
        /// <summary>
        /// An unsigned 32-bit count, so loops comparing it with a signed int index need a cast.
        /// With a count of 3, valid values of index in a loop such as index &lt; TagCount run from
        /// 0 to 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        public virtual extern System.UInt32 TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10002)]
            get;
        }
        /// <summary>
        /// The mesh file path is marshaled as a BSTR and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(206)]
        public virtual extern void AttachMesh([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bsFilename);
        /// <summary>
        /// Both accessors marshal BSTRs. The setter lets managed code overwrite the stored error
        /// text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(207)]
        public virtual extern System.String LastError
        {
            // The returned BSTR is copied into a managed string and freed by the marshaler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(207)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The [In] BSTR is allocated for the call and released afterwards.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(207)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 210. ForceUpdateMeshStatesLogic takes a
        /// refreshAssembly argument as a parameter instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(210)]
        public virtual extern System.Boolean FromRefreshAssembly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(210)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(210)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 212.
        /// </summary>
        [System.Runtime.InteropServices.DispId(212)]
        public virtual extern System.Int32 TopologyChecks
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(212)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(212)]
            set;
        }
        /// <summary>
        /// No DispId is declared and the method is hidden from IntelliSense. It takes two signed
        /// Int32 arguments, like SetMeshingState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void SetACTMeshingState([System.Runtime.InteropServices.In] System.Int32 iState, [System.Runtime.InteropServices.In] System.Int32 iPartId);
        /// <summary>
        /// A signed Int32 count, so zero and negative numbers are admitted by the declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(213)]
        public virtual extern System.Int32 NumCpuPartMeshing
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(213)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(213)]
            set;
        }
        /// <summary>
        /// Takes one Int32 and returns nothing, even though the name says flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(214)]
        public virtual extern void SetDesignpointUpdateFlag([System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// The DSMeshDisplayStyle enum marshals as its underlying integer. A number with no named
        /// member can still be read back, so a switch over it should keep a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(215)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshDisplayStyle DisplayStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(215)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(215)]
            set;
        }
        /// <summary>
        /// ReadOnly is an ordinary read/write Boolean with DispId 216. Its name does not block
        /// writes to the other properties on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(216)]
        public virtual extern System.Boolean ReadOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(216)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(216)]
            set;
        }
        /// <summary>
        /// An Int32 with DispId 217 rather than a Boolean.
        /// </summary>
        [System.Runtime.InteropServices.DispId(217)]
        public virtual extern System.Int32 UseFixedSFForSheets
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(217)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(217)]
            set;
        }
        /// <summary>
        /// A read-only BSTR string. No setter is declared, so managed code cannot change this path
        /// here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(220)]
        public virtual extern System.String MeshCustomPhysicsPreferenceXMLFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(220)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Takes no arguments and returns nothing, with DispId 218.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(218)]
        public virtual extern void NotifyMeshControlGroup();
        /// <summary>
        /// A read/write Int32 with DispId 219.
        /// </summary>
        [System.Runtime.InteropServices.DispId(219)]
        public virtual extern System.Int32 PolyflowExportUnit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(219)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(219)]
            set;
        }
        /// <summary>
        /// Takes an [In] progress interface and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(221)]
        public virtual extern void RepairOverlappingContactRegions([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// A read/write Int32 with DispId 222. FluentExportFilterMeshOption (DispId 264) is a
        /// separate Fluent export setting further down.
        /// </summary>
        [System.Runtime.InteropServices.DispId(222)]
        public virtual extern System.Int32 FluentExportMeshType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(222)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(222)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 223, even though its name ends in Function.
        /// </summary>
        [System.Runtime.InteropServices.DispId(223)]
        public virtual extern System.Int32 CacheSizeFunction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(223)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(223)]
            set;
        }
        /// <summary>
        /// The washer settings are WashersEnabled (228), WasherHeight (225), WasherMoveNodes (226)
        /// and WasherMoveTolerance (227). Nothing here makes the last three depend on the first
        /// being true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(228)]
        public virtual extern System.Boolean WashersEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(228)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(228)]
            set;
        }
        /// <summary>
        /// The height crosses as a double, and its unit can be queried through DispId 225.
        /// </summary>
        [System.Runtime.InteropServices.DispId(225)]
        public virtual extern System.Double WasherHeight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(225)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(225)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 226.
        /// </summary>
        [System.Runtime.InteropServices.DispId(226)]
        public virtual extern System.Boolean WasherMoveNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(226)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(226)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 227.
        /// </summary>
        [System.Runtime.InteropServices.DispId(227)]
        public virtual extern System.Double WasherMoveTolerance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(227)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(227)]
            set;
        }
        /// <summary>
        /// Takes an [In] progress interface. It is separate from DrawOverlappingNamedSelections,
        /// which takes a selection manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(224)]
        public virtual extern void RepairOverlappingNamedSelections([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// A read/write Int32 with DispId 141.
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        public virtual extern System.Int32 LayersInThinRegion
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(141)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(141)]
            set;
        }
        /// <summary>
        /// The writable GlobalTarget* values (47, 48, 49, 209, 317) each have a read-only
        /// *UserOrDefault companion (230 to 233, 336). Writing goes through these setters; the
        /// companions have only getters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        public virtual extern System.Double GlobalTargetQuality
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(47)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(47)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 48. Its companion GlobalTargetSkewnessUserOrDefault
        /// (DispId 231) can only be read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        public virtual extern System.Double GlobalTargetSkewness
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(48)]
            set;
        }
        /// <summary>
        /// A read/write double with DispId 49, paired with the read-only DispId 232.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern System.Double GlobalTargetJacobianRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(49)]
            set;
        }
        /// <summary>
        /// An Int32 with DispId 64, placed among the Double target values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern System.Int32 GlobalUseCustomTargetLimit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(64)]
            set;
        }
        /// <summary>
        /// A read-only IDispatch-backed object with DispId 208.
        /// </summary>
        [System.Runtime.InteropServices.DispId(208)]
        public virtual extern object IndependentMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(208)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A read/write double with DispId 209. Its read-only companion is DispId 233.
        /// </summary>
        [System.Runtime.InteropServices.DispId(209)]
        public virtual extern System.Double GlobalTargetMinLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(209)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(209)]
            set;
        }
        /// <summary>
        /// Only a getter is declared. To change what it reports, callers write GlobalTargetQuality
        /// instead.
        /// </summary>
        [System.Runtime.InteropServices.DispId(230)]
        public virtual extern System.Double GlobalTargetQualityUserOrDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(230)]
            get;
        }
        /// <summary>
        /// The read-only companion of GlobalTargetSkewness.
        /// </summary>
        [System.Runtime.InteropServices.DispId(231)]
        public virtual extern System.Double GlobalTargetSkewnessUserOrDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(231)]
            get;
        }
        /// <summary>
        /// The read-only companion of GlobalTargetJacobianRatio.
        /// </summary>
        [System.Runtime.InteropServices.DispId(232)]
        public virtual extern System.Double GlobalTargetJacobianRatioUserOrDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(232)]
            get;
        }
        /// <summary>
        /// The read-only companion of GlobalTargetMinLength.
        /// </summary>
        [System.Runtime.InteropServices.DispId(233)]
        public virtual extern System.Double GlobalTargetMinLengthUserOrDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(233)]
            get;
        }
        /// <summary>
        /// Takes a DispId from this class. For example, IsPropertyVisible(70) asks about
        /// ElementSize. The result crosses as VARIANT_BOOL and arrives as a Boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(234)]
        public virtual extern System.Boolean IsPropertyVisible([System.Runtime.InteropServices.In] System.Int32 dispid);
        /// <summary>
        /// Takes no arguments and returns a BSTR converted to a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(235)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String ShowPickedTopoidsHelper();
        /// <summary>
        /// Despite the Get prefix, this method returns nothing, so any count it produces is not
        /// returned to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(236)]
        public virtual extern void GetNumTopoEntitiesHelper([System.Runtime.InteropServices.In] System.Int32 partid);
        /// <summary>
        /// Takes an IAnsUINTColl of reference ids marshaled as an [In] COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(237)]
        public virtual extern void ForcePickRefHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl refidArray);
        /// <summary>
        /// Both ids are unsigned 32-bit values, unlike GetNumTopoEntitiesHelper, which takes a
        /// signed part id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(238)]
        public virtual extern void ForcePickTopoHelper([System.Runtime.InteropServices.In] System.UInt32 partid, [System.Runtime.InteropServices.In] System.UInt32 topoid);
        /// <summary>
        /// The type selector is a signed Int32 and the path is marshaled as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(239)]
        public virtual extern void SaveMeshToFileHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] System.Int32 type);
        /// <summary>
        /// Like SaveMeshReportForPartHelper (DispId 302) further down, this takes a BSTR path and
        /// an unsigned filter, but it uses DispId 240.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(240)]
        public virtual extern void SaveMeshReportHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] System.UInt32 filter);
        /// <summary>
        /// The path is marshaled as a BSTR and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(241)]
        public virtual extern void SaveBodiesToXMLHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// Toggling takes no argument, so the resulting state can only be learned by reading
        /// GetShowDetailedMeshStats or ShowDetailedStatistics afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(242)]
        public virtual extern void ToggleShowMeshStats();
        /// <summary>
        /// Takes a BSTR path and a signed part id, which is the same type GetNumTopoEntitiesHelper
        /// takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(243)]
        public virtual extern void WriteNumTopoEntitiesToFileHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] System.Int32 partid);
        /// <summary>
        /// Returns an Int32 rather than a Boolean. ShowDetailedStatistics (DispId 426) is a
        /// separate Boolean property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(244)]
        public virtual extern System.Int32 GetShowDetailedMeshStats();
        /// <summary>
        /// The path is marshaled as a BSTR, with DispId 245.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(245)]
        public virtual extern void SaveBodiesReport([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename);
        /// <summary>
        /// No DispId is declared and the method is hidden from IntelliSense. It takes a signed
        /// dimension and a selection manager marshaled as IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void DrawProtectedTopos([System.Runtime.InteropServices.In] System.Int32 dimension, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispSelMgr);
        /// <summary>
        /// Same shape as DrawProtectedTopos: no DispId, a signed dimension and a dispatch selection
        /// manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void DrawSuppressedTopos([System.Runtime.InteropServices.In] System.Int32 dimension, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispSelMgr);
        /// <summary>
        /// Takes a signed Int32 action flag and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(250)]
        public virtual extern void UpdateMeshPrefs([System.Runtime.InteropServices.In] System.Int32 actionFlag);
        /// <summary>
        /// UseCurvatureSize and UseProximitySize are independent Boolean switches. Setting one does
        /// not change the other on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(251)]
        public virtual extern System.Boolean UseCurvatureSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(251)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(251)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 252.
        /// </summary>
        [System.Runtime.InteropServices.DispId(252)]
        public virtual extern System.Boolean UseProximitySize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(252)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(252)]
            set;
        }
        /// <summary>
        /// A read-only double with DispId 259.
        /// </summary>
        [System.Runtime.InteropServices.DispId(259)]
        public virtual extern System.Double BoundingBoxSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(259)]
            get;
        }
        /// <summary>
        /// SuppressTopos and UnsuppressTopos are plain calls. The managed side does not consult
        /// CanSuppressTopos or CanUnsuppressTopos before them, so callers that want the check make
        /// it themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(260)]
        public virtual extern void SuppressTopos([System.Runtime.InteropServices.In] System.Int32 iDim, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispSelMgr);
        /// <summary>
        /// The counterpart of SuppressTopos, with DispId 261 and the same signed dimension and
        /// dispatch selection manager.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(261)]
        public virtual extern void UnsuppressTopos([System.Runtime.InteropServices.In] System.Int32 iDim, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDispSelMgr);
        /// <summary>
        /// Takes the same signed dimension as SuppressTopos and returns a VARIANT_BOOL converted to
        /// a Boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(262)]
        public virtual extern System.Boolean CanSuppressTopos([System.Runtime.InteropServices.In] System.Int32 iDim);
        /// <summary>
        /// The check paired by name with UnsuppressTopos, using DispId 263.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(263)]
        public virtual extern System.Boolean CanUnsuppressTopos([System.Runtime.InteropServices.In] System.Int32 iDim);
        /// <summary>
        /// iNum comes back through an out parameter. pVal is an IntPtr passed by value, so the
        /// pointer itself is not returned. Data that the call produces through it lands in memory
        /// at that address, which the caller supplies and owns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(271)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetSuppressedReferences([System.Runtime.InteropServices.In] System.Int32 iDim, [System.Runtime.InteropServices.Out] out System.Int32 iNum, [System.Runtime.InteropServices.Out] System.IntPtr pVal);
        /// <summary>
        /// A read/write Int32 with DispId 264.
        /// </summary>
        [System.Runtime.InteropServices.DispId(264)]
        public virtual extern System.Int32 FluentExportFilterMeshOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(264)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(264)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 265.
        /// </summary>
        [System.Runtime.InteropServices.DispId(265)]
        public virtual extern System.Int32 SizeFormulationOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(265)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(265)]
            set;
        }
        /// <summary>
        /// A read-only double, fetched separately from SurfaceArea and NumSurfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispId(266)]
        public virtual extern System.Double AverageSurfaceArea
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(266)]
            get;
        }
        /// <summary>
        /// GetShowEnableDSMesherLogging and GetShowEnableLogging return Int32 values.
        /// EnableDSMeshingLogging and EnableLogging set the matching modes through separate calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(267)]
        public virtual extern System.Int32 GetShowEnableDSMesherLogging();
        /// <summary>
        /// Returns a signed Int32, with DispId 268.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(268)]
        public virtual extern System.Int32 GetShowEnableLogging();
        /// <summary>
        /// The mode crosses as a signed Int32. The name says Meshing while the getter says Mesher;
        /// they are left as they stand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(269)]
        public virtual extern void EnableDSMeshingLogging([System.Runtime.InteropServices.In] System.Int32 mode);
        /// <summary>
        /// Takes a signed Int32 mode, with DispId 270.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(270)]
        public virtual extern void EnableLogging([System.Runtime.InteropServices.In] System.Int32 mode);
        /// <summary>
        /// The topology type is an unsigned 32-bit value and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(272)]
        public virtual extern void ShowDefeatureTopos([System.Runtime.InteropServices.In] System.UInt32 topoType);
        /// <summary>
        /// A read/write Int32 with DispId 83.
        /// </summary>
        [System.Runtime.InteropServices.DispId(83)]
        public virtual extern System.Int32 Resolution
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(83)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(83)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 85.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        public virtual extern System.Boolean UseAdaptiveSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(85)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(85)]
            set;
        }
        /// <summary>
        /// A double tolerance with DispId 26. ScaffoldAbsoluteDistanceTolRange (DispId 282) is a
        /// separate string property, so the two are not kept in step on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern System.Double ScaffoldAbsoluteDistanceTol
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(26)]
            set;
        }
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(275)]
        public virtual extern void DebugProtectedRef();
        /// <summary>
        /// UseScaffolding and ScaffoldUseQuadMesh are independent Boolean switches with DispIds 276
        /// and 277.
        /// </summary>
        [System.Runtime.InteropServices.DispId(276)]
        public virtual extern System.Boolean UseScaffolding
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(276)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(276)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 277.
        /// </summary>
        [System.Runtime.InteropServices.DispId(277)]
        public virtual extern System.Boolean ScaffoldUseQuadMesh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(277)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(277)]
            set;
        }
        /// <summary>
        /// Both the file name and the topology id text are marshaled as BSTRs. The ids travel as
        /// one string rather than a collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(278)]
        public virtual extern void SaveTopoIDsToFileHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String fileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String topoidString);
        /// <summary>
        /// Takes a signed Int32 mode, with DispId 279.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(279)]
        public virtual extern void EnableUnmeshedFaces([System.Runtime.InteropServices.In] System.Int32 mode);
        /// <summary>
        /// Takes a signed Int32 mode, with DispId 280.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(280)]
        public virtual extern void EnableUnconnectedFreeEdges([System.Runtime.InteropServices.In] System.Int32 mode);
        /// <summary>
        /// A range carried as a BSTR string rather than as two doubles, so managed callers must
        /// format and parse the text themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(282)]
        public virtual extern System.String ScaffoldAbsoluteDistanceTolRange
        {
            // The returned BSTR is copied into a managed string and freed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(282)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The [In] BSTR is created for the call and freed afterwards.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(282)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 283.
        /// </summary>
        [System.Runtime.InteropServices.DispId(283)]
        public virtual extern System.Boolean MultiConnectionSteps
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(283)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(283)]
            set;
        }
        /// <summary>
        /// The scaffolder worksheet tables are indexed COM properties exposed as get_/set_ pairs:
        /// 284 for entry active, 289 for named selection id, 290 for tolerances and 292 for option.
        /// All of them take a signed Int32 index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(284)]
        public virtual extern System.Int32 get_ScaffolderWorksheetEntryActive([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 284. The active value is an Int32, not a Boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(284)]
        public virtual extern void set_ScaffolderWorksheetEntryActive([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// Takes no arguments. NumNamedSelectionEntriesScaffolder can be read afterwards to see the
        /// count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(285)]
        public virtual extern void AddScaffolderWorksheetEntry();
        /// <summary>
        /// Takes no arguments and returns nothing, with DispId 286.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(286)]
        public virtual extern void ClearScaffolderWorksheetEntries();
        /// <summary>
        /// Unlike DeleteNamedSelectionList, this delete carries a DispId (287) and is not hidden
        /// from IntelliSense.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(287)]
        public virtual extern void DeleteScaffolderWorksheetEntry([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// A read-only signed count. The scaffolder index methods do not check their index against
        /// it on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(288)]
        public virtual extern System.Int32 NumNamedSelectionEntriesScaffolder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(288)]
            get;
        }
        /// <summary>
        /// Returns an unsigned 32-bit id for a signed Int32 index, under DispId 289.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(289)]
        public virtual extern System.UInt32 get_ScaffolderWorkSheetNamedSelectionId([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 289, taking the index and then the unsigned id.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(289)]
        public virtual extern void set_ScaffolderWorkSheetNamedSelectionId([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In] System.UInt32 newVal);
        /// <summary>
        /// Tolerances are exchanged as BSTR text per index rather than as numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(290)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_ScaffolderWorksheetConnectionTolerances([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 290; the text is marshaled in as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(290)]
        public virtual extern void set_ScaffolderWorksheetConnectionTolerances([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String Val);
        /// <summary>
        /// A read/write double with DispId 273.
        /// </summary>
        [System.Runtime.InteropServices.DispId(273)]
        public virtual extern System.Double ConnectionSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(273)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(273)]
            set;
        }
        /// <summary>
        /// Returns a signed Int32 option for a signed index, under DispId 292.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(292)]
        public virtual extern System.Int32 get_ScaffolderWorksheetConnectionOption([System.Runtime.InteropServices.In] System.Int32 index);
        /// <summary>
        /// The setter half of DispId 292.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(292)]
        public virtual extern void set_ScaffolderWorksheetConnectionOption([System.Runtime.InteropServices.In] System.Int32 index, [System.Runtime.InteropServices.In] System.Int32 Val);
        /// <summary>
        /// An Int32 rather than a Boolean, with DispId 293.
        /// </summary>
        [System.Runtime.InteropServices.DispId(293)]
        public virtual extern System.Int32 WorksheetActive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(293)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(293)]
            set;
        }
        /// <summary>
        /// A tolerance exchanged as BSTR text, like ScaffoldAbsoluteDistanceTolRange, rather than
        /// as a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(294)]
        public virtual extern System.String LocalConnectionTol
        {
            // The returned BSTR is copied into a managed string and freed.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(294)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The [In] BSTR is created for the call and freed afterwards.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(294)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(295)]
        public virtual extern System.Int32 ConnectionTolType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(295)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(295)]
            set;
        }
        /// <summary>
        /// A VARIANT_BOOL with DispId 296, separate from DirectMeshingRecording (DispId 188).
        /// </summary>
        [System.Runtime.InteropServices.DispId(296)]
        public virtual extern System.Boolean ScaffoldingRecording
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(296)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(296)]
            set;
        }
        /// <summary>
        /// A read/write Int32 with DispId 297.
        /// </summary>
        [System.Runtime.InteropServices.DispId(297)]
        public virtual extern System.Int32 LocalConnectionOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(297)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(297)]
            set;
        }
        /// <summary>
        /// Takes no arguments and returns nothing. Any selection it makes stays on the COM side and
        /// is not returned here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(298)]
        public virtual extern void SelectUnconnectedFacesNearUnconnectedEdges();
        /// <summary>
        /// A method that returns a VARIANT_BOOL converted to a Boolean, taking no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(299)]
        public virtual extern System.Boolean IsPrimeScaffoldDriverInit();
        /// <summary>
        /// An angle carried as a double, with no degree or radian conversion on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(300)]
        public virtual extern System.Double CoplanarAngleTol
        {
            // The getter for DispId 300.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(300)]
            get;
            // The setter for DispId 300.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(300)]
            set;
        }
        /// <summary>
        /// The _eFileHelperMode enum marshals as its underlying integer, and the path is marshaled
        /// as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(301)]
        public virtual extern void PrimeMeshFileHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectsAuto._eFileHelperMode mode);
        /// <summary>
        /// Same shape as SaveMeshReportHelper, a BSTR path and an unsigned filter, but with DispId
        /// 302.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(302)]
        public virtual extern void SaveMeshReportForPartHelper([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String filename, [System.Runtime.InteropServices.In] System.UInt32 filter);
        /// <summary>
        /// A VARIANT_BOOL, even though the name says Option.
        /// </summary>
        [System.Runtime.InteropServices.DispId(303)]
        public virtual extern System.Boolean SplittingOption
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(303)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(303)]
            set;
        }
        /// <summary>
        /// Takes no arguments and returns nothing; the selection is held by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(304)]
        public virtual extern void SelectOverlappingFaces();
        /// <summary>
        /// A read-only VARIANT_BOOL with DispId 305.
        /// </summary>
        [System.Runtime.InteropServices.DispId(305)]
        public virtual extern System.Boolean IsSelectionEngineeringModelScope
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(305)]
            get;
        }
        /// <summary>
        /// Defaults are refreshAssembly false and clearMesh true. A bare
        /// DeletePartsCreatedFromWelds() call therefore passes false, true. These defaults are
        /// compiled into callers, so changing them requires recompiling those callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(306)]
        public virtual extern void DeletePartsCreatedFromWelds([System.Runtime.InteropServices.In] System.Boolean refreshAssembly = false, [System.Runtime.InteropServices.In] System.Boolean clearMesh = true);
        /// <summary>
        /// Takes a reference id and an IAnsXYZ location, both In, and returns a new IAnsXYZ
        /// marshaled as a COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(307)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ GetPrimeFaceNormalAtLoc([System.Runtime.InteropServices.In] System.UInt32 refId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ location);
        /// <summary>
        /// Takes no arguments and returns an IDispatch-backed object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(308)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddWeldControlGroup();
        /// <summary>
        /// The operation mode is a signed Int32 and the progress argument defaults to null when
        /// omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(310)]
        public virtual extern void GeneratePrimeMesh([System.Runtime.InteropServices.In] System.Int32 operationMode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = default(Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress));
        /// <summary>
        /// Same defaults as DeletePartsCreatedFromWelds, false and true, with DispId 309.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(309)]
        public virtual extern void DeletePartsCreatedFromSpotWelds([System.Runtime.InteropServices.In] System.Boolean refreshAssembly = false, [System.Runtime.InteropServices.In] System.Boolean clearMesh = true);
        /// <summary>
        /// The Boolean is required here, while ForceUpdateMeshStates takes no argument at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(312)]
        public virtual extern void ForceUpdateMeshStatesLogic([System.Runtime.InteropServices.In] System.Boolean refreshAssembly);
        /// <summary>
        /// Takes a progress interface without the In attribute, which is the default direction for
        /// an interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(313)]
        public virtual extern void PreviewWelds([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        /// <summary>
        /// An Int32 rather than a Boolean, with DispId 316.
        /// </summary>
        [System.Runtime.InteropServices.DispId(316)]
        public virtual extern System.Int32 MinimizeNumTriangles
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(316)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(316)]
            set;
        }
        /// <summary>
        /// ProximityLookupForAdjFaces and ProximityLookupForBeams are read-only IDispatch objects
        /// returned as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(314)]
        public virtual extern object ProximityLookupForAdjFaces
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(314)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A read-only IDispatch object with DispId 315.
        /// </summary>
        [System.Runtime.InteropServices.DispId(315)]
        public virtual extern object ProximityLookupForBeams
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(315)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// A writable double, paired with the read-only
        /// GlobalTargetExplicitAspectRatioUserOrDefault (DispId 336).
        /// </summary>
        [System.Runtime.InteropServices.DispId(317)]
        public virtual extern System.Double GlobalTargetExplicitAspectRatio
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(317)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(317)]
            set;
        }
        /// <summary>
        /// All three arguments are unsigned 32-bit values and are passed unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(359)]
        public virtual extern void CreateMeshQualityNamedSelection([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.UInt32 category, [System.Runtime.InteropServices.In] System.UInt32 nmType);
        /// <summary>
        /// ComputeMeshQualityMetrics, ValidateMeshQualityMetrics, ResetMeshQualityMetrics and
        /// RefreshMeshQualityGridInfo take no arguments. No order among them is enforced on the
        /// managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(361)]
        public virtual extern void ComputeMeshQualityMetrics();
        /// <summary>
        /// Takes no arguments and returns nothing, so validation results must be read through other
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(362)]
        public virtual extern void ValidateMeshQualityMetrics();
        /// <summary>
        /// Takes no arguments, with DispId 369.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(369)]
        public virtual extern void ResetMeshQualityMetrics();
        /// <summary>
        /// Takes no arguments, with DispId 388.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(388)]
        public virtual extern void RefreshMeshQualityGridInfo();
        /// <summary>
        /// A read/write Int32 with DispId 395.
        /// </summary>
        [System.Runtime.InteropServices.DispId(395)]
        public virtual extern System.Int32 MeshQualityAdvanceView
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(395)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(395)]
            set;
        }
        /// <summary>
        /// The DSMeshMetric argument marshals as its integer value and the result is a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(396)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_PreferenceIDFromMetric([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric meshMetric);
        /// <summary>
        /// The file path is marshaled as a BSTR. MeshQualityWorksheetSaveFile is the separate save
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(423)]
        public virtual extern void MeshQualityWorksheetLoadFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String file);
        /// <summary>
        /// The file path is marshaled as a BSTR, with DispId 424.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(424)]
        public virtual extern void MeshQualityWorksheetSaveFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String file);
        /// <summary>
        /// A read/write Int32 with DispId 425.
        /// </summary>
        [System.Runtime.InteropServices.DispId(425)]
        public virtual extern System.Int32 MeshQualityTabIndex
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(425)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(425)]
            set;
        }
        /// <summary>
        /// The SurfaceMeshQuality* members are indexed COM properties taking an unsigned 32-bit
        /// index. Active, warning and error limits have get_/set_ pairs; the counts, percentages,
        /// worst values and strings are get-only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(318)]
        public virtual extern System.Int32 get_SurfaceMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 318; the active value is an Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(318)]
        public virtual extern void set_SurfaceMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// Returns the warning limit as a double for the given index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(320)]
        public virtual extern System.Double get_SurfaceMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 320.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(320)]
        public virtual extern void set_SurfaceMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double newVal);
        /// <summary>
        /// Returns the error limit as a double for the given index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(321)]
        public virtual extern System.Double get_SurfaceMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 321. Its parameter is named val rather than newVal; the name
        /// does not affect marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(321)]
        public virtual extern void set_SurfaceMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double val);
        /// <summary>
        /// A get-only double for the index. It has no setter because it is a derived figure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(391)]
        public virtual extern System.Double get_SurfaceMeshQualityPercentageWarning([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count for the index, returned next to the percentage value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(392)]
        public virtual extern System.Int32 get_SurfaceMeshQualityWarningCount([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double for the index, with DispId 346.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(346)]
        public virtual extern System.Double get_SurfaceMeshQualityPercentageFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count for the index, with DispId 347.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(347)]
        public virtual extern System.Int32 get_SurfaceMeshQualityCountFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double for the index, with DispId 348.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(348)]
        public virtual extern System.Double get_SurfaceMeshQualityWorstMetricValue([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The color comes back as BSTR text. The managed side does not parse it into a color type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(353)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SurfaceMeshQualityWorstMetricBackgroundColor([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The tooltip text comes back as a BSTR for the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(355)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SurfaceMeshQualityWorstMetricTooltip([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a VARIANT_BOOL converted to a Boolean for the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(363)]
        public virtual extern System.Boolean get_SurfaceMeshQualityWarningLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The error-limit counterpart of the warning check, with DispId 364.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(364)]
        public virtual extern System.Boolean get_SurfaceMeshQualityErrorLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The metric name comes back as a BSTR for the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(322)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SurfaceMeshQualityMetricName([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a signed Int32 rather than a Boolean, with DispId 344.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(344)]
        public virtual extern System.Int32 get_SurfaceMeshQualityIsTargetMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns an unsigned 32-bit count. Its name says Shell while the indexed members say
        /// Surface; the names are left as they stand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(342)]
        public virtual extern System.UInt32 getNumShellMeshQualityMetrics();
        /// <summary>
        /// Returns a DSMeshMetric enum, which marshals as its integer value, for the given index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(323)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric SurfaceMeshQualityVisualizeDisplayMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A read-only unsigned 32-bit value with DispId 384.
        /// </summary>
        [System.Runtime.InteropServices.DispId(384)]
        public virtual extern System.UInt32 SurfaceTabState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(384)]
            get;
        }
        /// <summary>
        /// Returns an unsigned 32-bit count. The indexed members that follow are named
        /// VolumeMeshQuality*, plus get_SolidMeshQualityIsTargetMetric.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(343)]
        public virtual extern System.UInt32 getNumSolidMeshQualityMetrics();
        /// <summary>
        /// Volume members mirror the surface ones with DispIds 325 to 330, 349 to 351, 354, 356,
        /// 365, 366, 393 and 394, each taking an unsigned 32-bit index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(325)]
        public virtual extern System.Int32 get_VolumeMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 325.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(325)]
        public virtual extern void set_VolumeMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// Returns the warning limit as a double for the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(327)]
        public virtual extern System.Double get_VolumeMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 327.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(327)]
        public virtual extern void set_VolumeMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double newVal);
        /// <summary>
        /// Returns the error limit as a double for the index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(328)]
        public virtual extern System.Double get_VolumeMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 328.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(328)]
        public virtual extern void set_VolumeMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double val);
        /// <summary>
        /// A get-only double with DispId 393.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(393)]
        public virtual extern System.Double get_VolumeMeshQualityPercentageWarning([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count with DispId 394.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(394)]
        public virtual extern System.Int32 get_VolumeMeshQualityWarningCount([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double with DispId 349.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(349)]
        public virtual extern System.Double get_VolumeMeshQualityPercentageFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count with DispId 350.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(350)]
        public virtual extern System.Int32 get_VolumeMeshQualityCountFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double with DispId 351.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(351)]
        public virtual extern System.Double get_VolumeMeshQualityWorstMetricValue([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Color text comes back as a BSTR with DispId 354.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(354)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_VolumeMeshQualityWorstMetricBackgroundColor([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Tooltip text comes back as a BSTR with DispId 356.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(356)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_VolumeMeshQualityWorstMetricTooltip([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a Boolean for the index, with DispId 365.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(365)]
        public virtual extern System.Boolean get_VolumeMeshQualityWarningLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a Boolean for the index, with DispId 366.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(366)]
        public virtual extern System.Boolean get_VolumeMeshQualityErrorLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The metric name comes back as a BSTR with DispId 329.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(329)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_VolumeMeshQualityMetricName([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Named SolidMeshQuality, but it sits among the Volume members and returns a signed Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(345)]
        public virtual extern System.Int32 get_SolidMeshQualityIsTargetMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a DSMeshMetric enum as its integer value, with DispId 330.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(330)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric VolumeMeshQualityVisualizeDisplayMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A read-only unsigned 32-bit value, paired by name with SurfaceTabState.
        /// </summary>
        [System.Runtime.InteropServices.DispId(385)]
        public virtual extern System.UInt32 SolidTabState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(385)]
            get;
        }
        /// <summary>
        /// Returns an unsigned 32-bit count for the SolidSurfaceMeshQuality* members. Those members
        /// use DispIds 371 to 383, plus 389 and 390.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(370)]
        public virtual extern System.UInt32 getNumSolidSurfaceMeshQualityMetrics();
        /// <summary>
        /// Returns a signed Int32 active value for the unsigned index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(371)]
        public virtual extern System.Int32 get_SolidSurfaceMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 371.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(371)]
        public virtual extern void set_SolidSurfaceMeshQualityActiveMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Int32 newVal);
        /// <summary>
        /// Returns the warning limit as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(372)]
        public virtual extern System.Double get_SolidSurfaceMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 372.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(372)]
        public virtual extern void set_SolidSurfaceMeshQualityWarningMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double newVal);
        /// <summary>
        /// Returns the error limit as a double.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(373)]
        public virtual extern System.Double get_SolidSurfaceMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The setter half of DispId 373.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(373)]
        public virtual extern void set_SolidSurfaceMeshQualityErrorMetric([System.Runtime.InteropServices.In] System.UInt32 index, [System.Runtime.InteropServices.In] System.Double val);
        /// <summary>
        /// A get-only double with DispId 389.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(389)]
        public virtual extern System.Double get_SolidSurfaceMeshQualityPercentageWarning([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count with DispId 390.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(390)]
        public virtual extern System.Int32 get_SolidSurfaceMeshQualityWarningCount([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// The metric name comes back as a BSTR with DispId 374.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(374)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SolidSurfaceMeshQualityMetricName([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a signed Int32, with DispId 375.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(375)]
        public virtual extern System.Int32 get_SolidSurfaceMeshQualityIsTargetMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a DSMeshMetric enum marshaled as an integer, with DispId 376.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(376)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric SolidSurfaceMeshQualityVisualizeDisplayMetric([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a Boolean for the index, with DispId 377.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(377)]
        public virtual extern System.Boolean get_SolidSurfaceMeshQualityWarningLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Returns a Boolean for the index, with DispId 378.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(378)]
        public virtual extern System.Boolean get_SolidSurfaceMeshQualityErrorLimitIsDefault([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double with DispId 379.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(379)]
        public virtual extern System.Double get_SolidSurfaceMeshQualityPercentageFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A signed Int32 count with DispId 380.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(380)]
        public virtual extern System.Int32 get_SolidSurfaceMeshQualityCountFailed([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// A get-only double with DispId 381.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(381)]
        public virtual extern System.Double get_SolidSurfaceMeshQualityWorstMetricValue([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Color text comes back as a BSTR with DispId 382.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(382)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SolidSurfaceMeshQualityWorstMetricBackgroundColor([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Tooltip text comes back as a BSTR with DispId 383.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(383)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern System.String get_SolidSurfaceMeshQualityWorstMetricTooltip([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// HasSolidsInModel and HasSheetsInModel are separate read-only flags, read with two calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(367)]
        public virtual extern System.Boolean HasSolidsInModel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(367)]
            get;
        }
        /// <summary>
        /// A read-only VARIANT_BOOL with DispId 368.
        /// </summary>
        [System.Runtime.InteropServices.DispId(368)]
        public virtual extern System.Boolean HasSheetsInModel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(368)]
            get;
        }
        /// <summary>
        /// Takes a metric and a double limit and returns a Boolean. It only reports a result, so
        /// callers still have to write the limit through the set_ methods themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(386)]
        public virtual extern System.Boolean CheckMetricRange([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric meshMetric, [System.Runtime.InteropServices.In] System.Double limit);
        /// <summary>
        /// Takes the metric and both limits as doubles and returns a Boolean. Like
        /// CheckMetricRange, it changes nothing by itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(387)]
        public virtual extern System.Boolean CompareWarningLimitToErrorLimit([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric meshMetric, [System.Runtime.InteropServices.In] System.Double warningLimit, [System.Runtime.InteropServices.In] System.Double errorLimit);
        /// <summary>
        /// Returns two collections: one as the return value and pAdjFaces through an out interface
        /// pointer. Both come back as runtime callable wrappers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(331)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SmartLookupAdjTopologies([System.Runtime.InteropServices.In] System.UInt32 iRefId, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        /// <summary>
        /// Returns a single IAnsUINTColl for the reference id, with no out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(332)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SmartLookupAdjFaces([System.Runtime.InteropServices.In] System.UInt32 iRefId);
        /// <summary>
        /// The tolerance is a System.Single, a 4-byte float, so a double passed by the caller is
        /// narrowed. For example, 0.1 becomes the nearest float, about 0.100000001. Adjacent faces
        /// also come back through the out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(333)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl LookupAdjTopologiesByTol([System.Runtime.InteropServices.In] System.UInt32 iRefId, [System.Runtime.InteropServices.In] System.Single iTol, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        /// <summary>
        /// Takes the same float tolerance as LookupAdjTopologiesByTol but returns just one
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(334)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl LookupAdjFacesByTol([System.Runtime.InteropServices.In] System.UInt32 iRefId, [System.Runtime.InteropServices.In] System.Single iTol);
        /// <summary>
        /// The setter uses MethodImplAttribute while the getter uses MethodImpl; C# treats both as
        /// the same attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispId(335)]
        public virtual extern System.Int32 CurrentConfiguration
        {
            // The getter for DispId 335.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(335)]
            get;
            // The setter for DispId 335.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(335)]
            set;
        }
        /// <summary>
        /// The read-only companion of GlobalTargetExplicitAspectRatio.
        /// </summary>
        [System.Runtime.InteropServices.DispId(336)]
        public virtual extern System.Double GlobalTargetExplicitAspectRatioUserOrDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(336)]
            get;
        }
        /// <summary>
        /// Takes an unsigned 32-bit index, while IsPropertyVisible takes a signed DispId. The two
        /// keys are not interchangeable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(337)]
        public virtual extern System.Boolean IsMeshMetricVisible([System.Runtime.InteropServices.In] System.UInt32 index);
        /// <summary>
        /// Takes no arguments and returns nothing, with DispId 338.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(338)]
        public virtual extern void ColorByMeshingEngine();
        /// <summary>
        /// A read/write VARIANT_BOOL with DispId 339, whose setter uses the MethodImplAttribute
        /// spelling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(339)]
        public virtual extern System.Boolean CreateInflatedTets
        {
            // The getter for DispId 339.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(339)]
            get;
            // The setter for DispId 339.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(339)]
            set;
        }
        /// <summary>
        /// The weld ids are passed as an IDispatch object rather than a typed collection, alongside
        /// an [In] progress interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(340)]
        public virtual extern void PreviewMeshOnWelds([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piWeldIds);
        /// <summary>
        /// Returns a Boolean and takes no arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(341)]
        public virtual extern System.Boolean HasValidWeldControl();
        /// <summary>
        /// Takes a progress interface, an unsigned weld id and the row indices as an IDispatch
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(352)]
        public virtual extern void PreviewMeshOnWeldWorksheet([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [System.Runtime.InteropServices.In] System.UInt32 iWeldId, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piRowIndices);
        /// <summary>
        /// Takes an unsigned prototype id and returns a Boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(357)]
        public virtual extern System.Boolean IsProtoCurveAndScopedToWeld([System.Runtime.InteropServices.In] System.UInt32 protoId);
        /// <summary>
        /// The prototype ids are passed as an IDispatch object, with DispId 358.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(358)]
        public virtual extern void PreviewMeshOnWeldCurves([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piProtoIds);
        /// <summary>
        /// Another selection-manager preview, using DispId 360.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(360)]
        public virtual extern void PreviewFeatureSuppressible([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISelMgr);
        /// <summary>
        /// The per-type element counts use DispIds 397 to 422 and are read-only signed Int32
        /// values. NumBeamElements, NumShellElements and NumSolidElements sit beside their per-type
        /// counts, and no managed code adds the parts up or compares them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(397)]
        public virtual extern System.Int32 NumBeamElements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(397)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 398.
        /// </summary>
        [System.Runtime.InteropServices.DispId(398)]
        public virtual extern System.Int32 NumBeam3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(398)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 399.
        /// </summary>
        [System.Runtime.InteropServices.DispId(399)]
        public virtual extern System.Int32 NumBeam4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(399)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 400.
        /// </summary>
        [System.Runtime.InteropServices.DispId(400)]
        public virtual extern System.Int32 NumLine2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(400)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 401.
        /// </summary>
        [System.Runtime.InteropServices.DispId(401)]
        public virtual extern System.Int32 NumLine3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(401)]
            get;
        }
        /// <summary>
        /// The shell total, with DispId 402. NumTriShell3, NumTriShell6, NumQuadShell4 and
        /// NumQuadShell8 follow as separate counts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(402)]
        public virtual extern System.Int32 NumShellElements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(402)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 403.
        /// </summary>
        [System.Runtime.InteropServices.DispId(403)]
        public virtual extern System.Int32 NumTriShell3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(403)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 404.
        /// </summary>
        [System.Runtime.InteropServices.DispId(404)]
        public virtual extern System.Int32 NumTriShell6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(404)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 405.
        /// </summary>
        [System.Runtime.InteropServices.DispId(405)]
        public virtual extern System.Int32 NumQuadShell4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(405)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 406.
        /// </summary>
        [System.Runtime.InteropServices.DispId(406)]
        public virtual extern System.Int32 NumQuadShell8
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(406)]
            get;
        }
        /// <summary>
        /// The solid total, with DispId 407. The tet, hex, wedge, pyramid and polyhedral counts
        /// that follow are read one call each.
        /// </summary>
        [System.Runtime.InteropServices.DispId(407)]
        public virtual extern System.Int32 NumSolidElements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(407)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 408.
        /// </summary>
        [System.Runtime.InteropServices.DispId(408)]
        public virtual extern System.Int32 NumTet4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(408)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 409.
        /// </summary>
        [System.Runtime.InteropServices.DispId(409)]
        public virtual extern System.Int32 NumTet10
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(409)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 410.
        /// </summary>
        [System.Runtime.InteropServices.DispId(410)]
        public virtual extern System.Int32 NumHex8
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(410)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 411.
        /// </summary>
        [System.Runtime.InteropServices.DispId(411)]
        public virtual extern System.Int32 NumHex20
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(411)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 412.
        /// </summary>
        [System.Runtime.InteropServices.DispId(412)]
        public virtual extern System.Int32 NumWedge6
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(412)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 413.
        /// </summary>
        [System.Runtime.InteropServices.DispId(413)]
        public virtual extern System.Int32 NumWedge15
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(413)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 414.
        /// </summary>
        [System.Runtime.InteropServices.DispId(414)]
        public virtual extern System.Int32 NumPyramid5
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(414)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 415.
        /// </summary>
        [System.Runtime.InteropServices.DispId(415)]
        public virtual extern System.Int32 NumPyramid13
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(415)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 416.
        /// </summary>
        [System.Runtime.InteropServices.DispId(416)]
        public virtual extern System.Int32 NumPolyhedral
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(416)]
            get;
        }
        /// <summary>
        /// The auxiliary total, with DispId 417. The point and Emag counts that follow are separate
        /// read-only properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(417)]
        public virtual extern System.Int32 NumAuxElements
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(417)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 418.
        /// </summary>
        [System.Runtime.InteropServices.DispId(418)]
        public virtual extern System.Int32 NumPoint
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(418)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 419.
        /// </summary>
        [System.Runtime.InteropServices.DispId(419)]
        public virtual extern System.Int32 NumEmagLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(419)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 420.
        /// </summary>
        [System.Runtime.InteropServices.DispId(420)]
        public virtual extern System.Int32 NumEmagArc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(420)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 421.
        /// </summary>
        [System.Runtime.InteropServices.DispId(421)]
        public virtual extern System.Int32 NumEmagCircle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(421)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 422.
        /// </summary>
        [System.Runtime.InteropServices.DispId(422)]
        public virtual extern System.Int32 NumGeneral
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(422)]
            get;
        }
        /// <summary>
        /// A writable Boolean. ToggleShowMeshStats and GetShowDetailedMeshStats work through their
        /// own DispIds (242 and 244), so the class does not link them to this property.
        /// </summary>
        [System.Runtime.InteropServices.DispId(426)]
        public virtual extern System.Boolean ShowDetailedStatistics
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(426)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(426)]
            set;
        }
        /// <summary>
        /// The node counts (DispIds 427 to 430) are read-only signed Int32 values, separate from
        /// the Nodes total at DispId 13. Nothing here checks how they add up.
        /// </summary>
        [System.Runtime.InteropServices.DispId(427)]
        public virtual extern System.Int32 NumCornerNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(427)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 428.
        /// </summary>
        [System.Runtime.InteropServices.DispId(428)]
        public virtual extern System.Int32 NumMidNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(428)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 429.
        /// </summary>
        [System.Runtime.InteropServices.DispId(429)]
        public virtual extern System.Int32 NumSharedNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(429)]
            get;
        }
        /// <summary>
        /// A read-only count with DispId 430, the highest DispId below the tag range in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId(430)]
        public virtual extern System.Int32 NumOrientationNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(430)]
            get;
        }
    }
}
