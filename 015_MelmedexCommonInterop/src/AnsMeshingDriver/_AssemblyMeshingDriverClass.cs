/*
 * Exposes a natively implemented assembly meshing driver to managed code as an ordinary class.
 * Every method and property accessor is an extern member with no managed body, so the runtime
 * sends each call to the native object behind the wrapper and converts arguments as the attributes
 * on each parameter direct. The wrapper keeps no managed state: values set through properties are
 * stored by the native object and read back from it. Members cover setup (manager handles,
 * context, logging, project paths), the wrap, sewing and volume-mesh operations with their tuning
 * properties, and sizing and inflation parameters. The managed side checks no call order and no
 * value range.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;

    /// <summary>
    /// Runtime-callable wrapper for a native coclass. Because of ComImport, "new" creates the
    /// native object through the COM activation of this Guid, and every member forwards to it. The
    /// Guid must match the native registration, or creation fails with a COMException. With
    /// ClassInterfaceType.None, no class interface is generated, so callers reach members through
    /// IAssemblyMeshingDriver or global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver.
    /// </summary>
    [Guid("1F14A0B4-97E1-4E25-8B4D-893314102604"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class _AssemblyMeshingDriverClass : IAssemblyMeshingDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// InternalCall together with extern means the runtime supplies each body. The DispId
        /// numbers identify members for late-bound IDispatch callers, so they must keep matching
        /// the native definitions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Clear();
        /// <summary>
        /// The int comes from the native object and is separate from call failure. A failing
        /// HRESULT on any member in this class is turned by the runtime into a managed exception
        /// rather than returned as a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern int ReturnCode();
        /// <summary>
        /// The default of DirtyAndSuppressionState is an optional-parameter constant that is copied
        /// into each calling assembly when that assembly is compiled, so changing it here affects
        /// only callers that are rebuilt. By default in COM interop, the bool result crosses the
        /// boundary as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
        /// <summary>
        /// The manager goes across as a bare IUnknown pointer, so any object compiles here and the
        /// managed side does no type check. The id travels with it as a 32-bit unsigned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void SetWBConfigManager([In, MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);
        /// <summary>
        /// Returns the native IUnknown as a plain object. Casting it to a COM interface makes the
        /// runtime call QueryInterface, which throws InvalidCastException if the object does not
        /// support that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetWBConfigManager();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetPmPartManager([In, MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPmPartManager();
        /// <summary>
        /// The getter and setter share DispId 8. Under IDispatch they are told apart by invoke kind
        /// (property get versus property put), not by number. Marshalling as Interface passes the
        /// interface pointer itself, so a managed implementation that is assigned here reaches
        /// native code through a COM-callable wrapper.
        /// </summary>
        [DispId(8)]
        public virtual extern IMeshingProgress MeshingProgress { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] set; }
        /// <summary>
        /// Typed as object and marshalled as IUnknown, like the other object-valued properties in
        /// this class. Assigning null passes a null pointer.
        /// </summary>
        [DispId(9)]
        public virtual extern object AssemblyMesh { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] set; }
        /// <summary>
        /// Unlike its neighbours, this property has no MarshalAs, so the default marshalling for
        /// the declared _MeshingContext type applies in both directions.
        /// </summary>
        [DispId(10)]
        public virtual extern _MeshingContext MeshingContext { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] set; }
        [DispId(11)]
        public virtual extern object MeshingControls { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] set; }
        [DispId(12)]
        public virtual extern object MeshingState { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] set; }
        [DispId(13)]
        public virtual extern object ReferenceManager { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        public virtual extern object SystemVariables { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }
        /// <summary>
        /// This string and the file-name strings further down are marshalled as BSTRs. Each set
        /// allocates a BSTR copy, each get's returned BSTR is converted and freed by the runtime,
        /// and a null string crosses as a null BSTR.
        /// </summary>
        [DispId(15)]
        public virtual extern string ProjectDirectory { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] set; }
        [DispId(16)]
        public virtual extern string ProjectName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] set; }
        /// <summary>
        /// A plain int with no enum behind it, so any value passes through unchecked. Nothing on
        /// the managed side gives the values meaning.
        /// </summary>
        [DispId(17)]
        public virtual extern int MeshingDriverMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] set; }
        /// <summary>
        /// Like every optional default in this class, isProjectSave is compiled into callers.
        /// dirName crosses as a BSTR, and the managed side does not check whether the directory
        /// exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        public virtual extern void WriteDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void ReadDriverInputFiles([In, MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);
        /// <summary>
        /// The DispIds jump from 19 to 21. Because the numbers must match the native definitions, a
        /// skipped number is not a free slot to renumber into. The two log options cross as their
        /// underlying integer values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In, MarshalAs(UnmanagedType.BStr)] string iLoggingDir);
        /// <summary>
        /// Written with a global:: prefix because its interface lives in the MelvirenMeshingDriver
        /// namespace, which the usings at the top do not import.
        /// </summary>
        [DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] set; }
        [DispId(23)]
        public virtual extern IMeshMessageTranslationService TranslationService { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] set; }
        [DispId(24)]
        public virtual extern object HydraRegionMeshConfig { [return: MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; [param: In, MarshalAs(UnmanagedType.IUnknown)] [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] set; }
        /// <summary>
        /// The DispIds resume at 42 after 24, so this class uses none of the numbers 25 through 41.
        /// topoInput gets the default marshalling for its declared type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
        public virtual extern void InitializeTopology([In] TopologyDriverInput topoInput);
        /// <summary>
        /// Takes no arguments and returns nothing, so anything the native operation uses must
        /// already be set on the native object when it is called. The same holds for the sewing and
        /// volume-mesh operations that follow. Failure can only surface as an exception or through
        /// ReturnCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(43)]
        public virtual extern void ExecuteWrappingOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(44)]
        public virtual extern void ExecuteSewingOperation();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
        public virtual extern void ExecuteSurfaceToVolumeMesh();
        /// <summary>
        /// Both collections go as untyped IUnknown pointers. Passing them in swapped order, or
        /// passing objects of the wrong kind, compiles and is not caught on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
        public virtual extern void SetConstructionGeometryRefIds([In, MarshalAs(UnmanagedType.IUnknown)] object refIds, [In, MarshalAs(UnmanagedType.IUnknown)] object primitiveIds);
        /// <summary>
        /// Declared as uint, so callers holding an int need a cast, and negative values cannot be
        /// expressed.
        /// </summary>
        [DispId(47)]
        public virtual extern uint GeneratedConfigId { [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(47)] set; }
        [DispId(48)]
        public virtual extern int WrapZonningType { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] set; }
        [DispId(49)]
        public virtual extern int WrapMetricType { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] set; }
        /// <summary>
        /// Doubles cross as unchanged 64-bit floats. NaN and infinity are passed through like any
        /// other value, because no range check exists here.
        /// </summary>
        [DispId(50)]
        public virtual extern double WrapTargetMetric { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] set; }
        [DispId(51)]
        public virtual extern double WrapFeatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] set; }
        [DispId(52)]
        public virtual extern double WrapSagTolerance { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] set; }
        /// <summary>
        /// The bool properties use the COM interop default of VARIANT_BOOL, where true is -1 and
        /// false is 0. The runtime converts in both directions, so callers only ever see ordinary
        /// bool values.
        /// </summary>
        [DispId(53)]
        public virtual extern bool WrapAnalysisQualityMesh { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] set; }
        [DispId(54)]
        public virtual extern bool WrapConformalFaceting { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] set; }
        [DispId(55)]
        public virtual extern bool WrapIntersectionLoops { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] set; }
        [DispId(56)]
        public virtual extern bool WrapAggressivelyMeetTarget { [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(56)] set; }
        [DispId(57)]
        public virtual extern int WrapInputModelOperation { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] set; }
        /// <summary>
        /// The file-name properties take any string. Nothing here checks that the path is well
        /// formed or that the file exists before the value reaches the native object.
        /// </summary>
        [DispId(58)]
        public virtual extern string WrapInputSizeFieldFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] set; }
        [DispId(59)]
        public virtual extern string WrapOutputSizeFieldFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] set; }
        [DispId(60)]
        public virtual extern int SewingMetricType { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] set; }
        [DispId(61)]
        public virtual extern double SewingTargetMetric { [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(61)] set; }
        /// <summary>
        /// Typed as int, so negative iteration counts are representable and are not rejected on the
        /// managed side.
        /// </summary>
        [DispId(62)]
        public virtual extern int SewingAggressiveImprintIterations { [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(62)] set; }
        [DispId(63)]
        public virtual extern double SewingFeatureAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(63)] set; }
        [DispId(64)]
        public virtual extern bool SewingConformalFaceting { [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(64)] set; }
        [DispId(65)]
        public virtual extern bool SewingAggressivelyMeetTarget { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] set; }
        [DispId(66)]
        public virtual extern int SewingInputModelOperation { [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(66)] set; }
        [DispId(67)]
        public virtual extern string SewingInputSizeFieldFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(67)] set; }
        [DispId(68)]
        public virtual extern string SewingOutputSizeFieldFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(68)] set; }
        [DispId(69)]
        public virtual extern int VolumeMeshFillType { [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(69)] set; }
        [DispId(70)]
        public virtual extern int VolumeMeshTransitionOption { [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(70)] set; }
        [DispId(71)]
        public virtual extern string VolumeMeshOutputFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(71)] set; }
        [DispId(72)]
        public virtual extern int VolumeMeshInputModelOperation { [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(72)] set; }
        [DispId(73)]
        public virtual extern string VolumeMeshInputSizeFieldFileName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(73)] set; }
        [DispId(74)]
        public virtual extern int AdvancedSizeFunction { [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(74)] set; }
        [DispId(75)]
        public virtual extern double SpanningAngleSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(75)] set; }
        [DispId(76)]
        public virtual extern double CurvatureMinSizeSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(76)] set; }
        [DispId(77)]
        public virtual extern double CurvatureMaxSizeSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(77)] set; }
        [DispId(78)]
        public virtual extern double ProximityMinSizeSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(78)] set; }
        [DispId(79)]
        public virtual extern double ProximityMaxSizeSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(79)] set; }
        [DispId(80)]
        public virtual extern int ProximitySourceType { [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(80)] set; }
        [DispId(81)]
        public virtual extern double TransitionSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(81)] set; }
        /// <summary>
        /// Declared as uint, so a negative int cast unchecked arrives as a large positive count.
        /// For example, -1 becomes 4294967295.
        /// </summary>
        [DispId(82)]
        public virtual extern uint NumCellGapSF { [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(82)] set; }
        /// <summary>
        /// Several inflation settings that read like choices or switches, including
        /// InflationFixFirstLayer and InflationUsePostSmoothing, are uint rather than bool or an
        /// enum. Any 32-bit value is accepted, not only 0 and 1.
        /// </summary>
        [DispId(83)]
        public virtual extern uint InflationCollisionAvoidanceMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(83)] set; }
        [DispId(84)]
        public virtual extern uint InflationFixFirstLayer { [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(84)] set; }
        [DispId(85)]
        public virtual extern double InflationGapFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(85)] set; }
        [DispId(86)]
        public virtual extern double InflationAspectRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(86)] set; }
        [DispId(87)]
        public virtual extern double InflationFilletRatio { [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(87)] set; }
        [DispId(88)]
        public virtual extern uint InflationExpansionType { [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(88)] set; }
        [DispId(89)]
        public virtual extern double InflationMaximumAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(89)] set; }
        [DispId(90)]
        public virtual extern uint InflationSingleSteps { [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(90)] set; }
        [DispId(91)]
        public virtual extern uint InflationUsePostSmoothing { [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(91)] set; }
        [DispId(92)]
        public virtual extern uint InflationSmoothingIterations { [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(92)] set; }
        /// <summary>
        /// Returns a uint and also hands back a collection through the out parameter. The runtime
        /// wraps that collection in a new runtime-callable wrapper, whose native reference is
        /// released only when the wrapper is collected or Marshal.ReleaseComObject is called on it.
        /// meshcontrolIndex is a signed int with no range check here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(93)]
        public virtual extern uint GetMeshControlRefIdsForETRMMapping([In] int meshcontrolIndex, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl refIdsColl);
        /// <summary>
        /// 94 is the highest DispId in the class. A member added later needs the dispatch number
        /// its native definition assigns, not the next free local number, or late-bound calls reach
        /// the wrong member.
        /// </summary>
        [DispId(94)]
        public virtual extern double CellGapFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(94)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(94)] set; }
    }
}
