/*
 * Declares the COM interface a managed caller uses to drive an assembly meshing object that lives
 * outside the runtime, so every call here crosses into native code. It has no logic of its own:
 * the runtime turns each member into a vtable call, or an IDispatch call via its DispId, on the
 * wrapped COM object. Most members are get/set property pairs holding settings and collaborators
 * on that object. A few operations, such as InitializeTopology, the three Execute methods, the
 * read and write of driver input files, and Refresh, act on whatever state those properties and
 * setters have already put on the object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// ComImport with this Guid makes the runtime treat the type as an existing COM interface. The
    /// Guid must equal the IID the native object answers to in QueryInterface; if it does not,
    /// casting a wrapped COM object to this interface throws InvalidCastException. Because the
    /// interface is dual, member declaration order here fixes the vtable slot order for early-bound
    /// calls, so reordering, inserting or removing members breaks those calls even though the code
    /// still compiles.
    /// </summary>
    [ComImport]
    [Guid("C3EDED61-E4A5-4A79-A1AB-385A6B850D32")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAssemblyMeshingDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        #region IAssemblyMeshingDriver Members

        /// <summary>
        /// InternalCall with no body means the runtime supplies the call into the COM object; Clear
        /// takes and returns nothing, so its only effect is on the object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Clear();

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from the native method is raised as a
        /// managed exception, and the int returned here is the method's out/retval value, not the
        /// HRESULT itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        int ReturnCode();

        /// <summary>
        /// The default argument is a C# optional parameter that compilers copy into each call site,
        /// so callers that omit it send DirtyAndSuppressionState, and changing the default only
        /// takes effect once those callers are recompiled. The bool result marshals as a COM
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);

        /// <summary>
        /// The config manager is passed as a raw IUnknown, so any COM object, or a managed object
        /// the runtime exposes as COM, can be handed over. It travels together with the uint id in
        /// one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void SetWBConfigManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);

        /// <summary>
        /// This is the read side of SetWBConfigManager. The result comes back as an untyped wrapper
        /// object, so callers must cast it to the interface they need, which triggers a
        /// QueryInterface that may fail with InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWBConfigManager();

        /// <summary>
        /// Same IUnknown pattern as SetWBConfigManager: the part manager and its uint assembly id
        /// are set together in one call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void SetPmPartManager([In] [MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);

        /// <summary>
        /// Returns the part manager as an untyped object; callers cast it to a concrete interface
        /// before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetPmPartManager();

        /// <summary>
        /// Both accessors share DispId 8 and map to the COM property get and put. They marshal as
        /// the typed IMeshingProgress interface rather than IUnknown, so the runtime performs the
        /// QueryInterface.
        /// </summary>
        [DispId(8)]
        IMeshingProgress MeshingProgress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// AssemblyMesh, like MeshingControls, MeshingState, ReferenceManager and SystemVariables
        /// below, is exposed only as an IUnknown-typed object. The compiler cannot check what is
        /// assigned, and every read needs a cast by the caller.
        /// </summary>
        [DispId(9)]
        object AssemblyMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// No MarshalAs is given, so _MeshingContext uses the default marshalling for its declared
        /// type.
        /// </summary>
        [DispId(10)]
        _MeshingContext MeshingContext
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        /// <summary>
        /// The setter accepts any object; the runtime hands the native side its IUnknown pointer,
        /// and what that object must implement is decided by the COM object, not checked here.
        /// </summary>
        [DispId(11)]
        object MeshingControls
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Read and written as an IUnknown-typed object, like AssemblyMesh.
        /// </summary>
        [DispId(12)]
        object MeshingState
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Same untyped IUnknown property pattern; the caller owns the cast after reading.
        /// </summary>
        [DispId(13)]
        object ReferenceManager
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Same untyped IUnknown property pattern as the members above.
        /// </summary>
        [DispId(14)]
        object SystemVariables
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Strings cross as BSTR: the setter copies the managed string into a new BSTR, and a null
        /// string goes over as a null BSTR. The getter turns the returned BSTR into a managed
        /// string and frees the native copy.
        /// </summary>
        [DispId(15)]
        string ProjectDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Also BSTR-marshalled, with the same copy and null behaviour as ProjectDirectory.
        /// </summary>
        [DispId(16)]
        string ProjectName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Declared as a plain int, not an enum, so the compiler checks no values; which modes are
        /// valid is decided by the COM object.
        /// </summary>
        [DispId(17)]
        int MeshingDriverMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param: In]
            set;
        }

        /// <summary>
        /// dirName crosses as a BSTR. Callers that omit isProjectSave send false through the same
        /// call-site default rule as Refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void WriteDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false);

        /// <summary>
        /// This is the reading counterpart of WriteDriverInputFiles, taking the same BSTR directory
        /// argument; isProjectResume defaults to false at the call site.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ReadDriverInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false);

        /// <summary>
        /// The two option types are passed by value with [In] only, together with the logging
        /// directory as a BSTR, so all three settings are applied in one native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In] [MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

        /// <summary>
        /// This property is typed with an interface from the MelvirenMeshingDriver namespace and
        /// marshals as that interface, not IUnknown.
        /// </summary>
        [DispId(22)]
        global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Typed interface property: assigning an object that does not implement
        /// IMeshMessageTranslationService fails at compile time, unlike the IUnknown-typed
        /// properties.
        /// </summary>
        [DispId(23)]
        IMeshMessageTranslationService TranslationService
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Exposed only as IUnknown, so the compiler cannot check what is stored; callers cast what
        /// they read.
        /// </summary>
        [DispId(24)]
        object HydraRegionMeshConfig
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// DispId jumps to 42 here, and the numbers from here on must keep matching the COM type's
        /// dispatch ids. The topology input is passed marked [In].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        void InitializeTopology([In] TopologyDriverInput topoInput);

        /// <summary>
        /// ExecuteWrappingOperation, ExecuteSewingOperation and ExecuteSurfaceToVolumeMesh take no
        /// arguments, so anything they use can only come from state already held by the driver
        /// object, such as values set through the properties on this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(43)]
        void ExecuteWrappingOperation();

        /// <summary>
        /// Takes no arguments, like ExecuteWrappingOperation; the Sewing properties below are the
        /// sewing-named state this interface can set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(44)]
        void ExecuteSewingOperation();

        /// <summary>
        /// Takes no arguments; the VolumeMesh properties below are the volume-mesh-named state this
        /// interface can set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(45)]
        void ExecuteSurfaceToVolumeMesh();

        /// <summary>
        /// Both id sets are passed as untyped IUnknown objects in one call, so the compiler cannot
        /// check their shape or that they match each other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(46)]
        void SetConstructionGeometryRefIds([In] [MarshalAs(UnmanagedType.IUnknown)] object refIds, [In] [MarshalAs(UnmanagedType.IUnknown)] object primitiveIds);

        /// <summary>
        /// Declared uint, so it marshals as a 4-byte unsigned value; a negative managed number
        /// cannot be assigned without an explicit cast.
        /// </summary>
        [DispId(47)]
        uint GeneratedConfigId
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(47)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property starts the Wrap settings group. The name is spelled as the COM type has
        /// it, and renaming it in managed code alone would still bind by DispId 48 but would drift
        /// from the type library.
        /// </summary>
        [DispId(48)]
        int WrapZonningType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }

        /// <summary>
        /// A raw int, like the other *Type and *Operation settings; their valid ranges are set by
        /// the COM object, not by this declaration.
        /// </summary>
        [DispId(49)]
        int WrapMetricType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }

        /// <summary>
        /// Doubles cross as 8-byte IEEE values with no conversion.
        /// </summary>
        [DispId(50)]
        double WrapTargetMetric
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(51)]
        double WrapFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        [DispId(52)]
        double WrapSagTolerance
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param: In]
            set;
        }

        /// <summary>
        /// Bool properties in this interface marshal as VARIANT_BOOL, where true is sent as -1 and
        /// false as 0.
        /// </summary>
        [DispId(53)]
        bool WrapAnalysisQualityMesh
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        [DispId(54)]
        bool WrapConformalFaceting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        [DispId(55)]
        bool WrapIntersectionLoops
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        [DispId(56)]
        bool WrapAggressivelyMeetTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }

        /// <summary>
        /// A raw int like the other *InputModelOperation properties; the Sewing and VolumeMesh
        /// groups have matching ones at DispIds 66 and 72.
        /// </summary>
        [DispId(57)]
        int WrapInputModelOperation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            [param: In]
            set;
        }

        /// <summary>
        /// The file name settings in the Wrap, Sewing and VolumeMesh groups are BSTR strings,
        /// copied in and out with the same null rule as ProjectDirectory.
        /// </summary>
        [DispId(58)]
        string WrapInputSizeFieldFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(59)]
        string WrapOutputSizeFieldFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property starts the Sewing settings group, which repeats much of the Wrap group's
        /// shape: metric type, target metric, feature angle, faceting, meet-target and size field
        /// files.
        /// </summary>
        [DispId(60)]
        int SewingMetricType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            set;
        }

        [DispId(61)]
        double SewingTargetMetric
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }

        /// <summary>
        /// An int count, so values above int.MaxValue cannot be expressed, and negative values are
        /// not rejected by this declaration.
        /// </summary>
        [DispId(62)]
        int SewingAggressiveImprintIterations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(62)]
            [param: In]
            set;
        }

        [DispId(63)]
        double SewingFeatureAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }

        [DispId(64)]
        bool SewingConformalFaceting
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }

        [DispId(65)]
        bool SewingAggressivelyMeetTarget
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }

        [DispId(66)]
        int SewingInputModelOperation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In]
            set;
        }

        [DispId(67)]
        string SewingInputSizeFieldFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(67)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(68)]
        string SewingOutputSizeFieldFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property starts the VolumeMesh settings group; fill type and transition option are
        /// raw ints whose meanings the COM object defines.
        /// </summary>
        [DispId(69)]
        int VolumeMeshFillType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }

        [DispId(70)]
        int VolumeMeshTransitionOption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }

        [DispId(71)]
        string VolumeMeshOutputFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(72)]
        int VolumeMeshInputModelOperation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: In]
            set;
        }

        [DispId(73)]
        string VolumeMeshInputSizeFieldFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This property starts the size function group. The SF-suffixed doubles that follow cross
        /// as plain 8-byte values, and the limits between their min and max pairs are not enforced
        /// here.
        /// </summary>
        [DispId(74)]
        int AdvancedSizeFunction
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            set;
        }

        [DispId(75)]
        double SpanningAngleSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(75)]
            [param: In]
            set;
        }

        [DispId(76)]
        double CurvatureMinSizeSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(76)]
            [param: In]
            set;
        }

        [DispId(77)]
        double CurvatureMaxSizeSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(77)]
            [param: In]
            set;
        }

        [DispId(78)]
        double ProximityMinSizeSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(78)]
            [param: In]
            set;
        }

        [DispId(79)]
        double ProximityMaxSizeSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(79)]
            [param: In]
            set;
        }

        [DispId(80)]
        int ProximitySourceType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(80)]
            [param: In]
            set;
        }

        [DispId(81)]
        double TransitionSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared uint, unlike the int counts in the other groups, so it cannot hold a negative
        /// value.
        /// </summary>
        [DispId(82)]
        uint NumCellGapSF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            [param: In]
            set;
        }

        /// <summary>
        /// This property starts the Inflation group. Several of its on/off-sounding settings, such
        /// as InflationFixFirstLayer and InflationUsePostSmoothing, are declared uint rather than
        /// bool. They therefore marshal as 4-byte integers, and which values count as on is decided
        /// by the COM object.
        /// </summary>
        [DispId(83)]
        uint InflationCollisionAvoidanceMethod
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param: In]
            set;
        }

        [DispId(84)]
        uint InflationFixFirstLayer
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }

        [DispId(85)]
        double InflationGapFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            set;
        }

        [DispId(86)]
        double InflationAspectRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [param: In]
            set;
        }

        [DispId(87)]
        double InflationFilletRatio
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            set;
        }

        [DispId(88)]
        uint InflationExpansionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(88)]
            [param: In]
            set;
        }

        [DispId(89)]
        double InflationMaximumAngle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(89)]
            [param: In]
            set;
        }

        /// <summary>
        /// A uint count, so negative step counts cannot be passed.
        /// </summary>
        [DispId(90)]
        uint InflationSingleSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            [param: In]
            set;
        }

        [DispId(91)]
        uint InflationUsePostSmoothing
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param: In]
            set;
        }

        /// <summary>
        /// A uint iteration count, marshalled as a 4-byte unsigned value.
        /// </summary>
        [DispId(92)]
        uint InflationSmoothingIterations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param: In]
            set;
        }

        /// <summary>
        /// The uint is the COM retval, and refIdsColl is an out interface pointer that the runtime
        /// wraps before returning. If the native call fails, the HRESULT is raised as an exception
        /// and the caller never sees the out value. The meaning of meshcontrolIndex values is set
        /// by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        uint GetMeshControlRefIdsForETRMMapping([In] int meshcontrolIndex, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl refIdsColl);

        /// <summary>
        /// This double is the last member, at DispId 94. New members must be appended after it so
        /// that existing vtable slots keep their positions.
        /// </summary>
        [DispId(94)]
        double CellGapFactor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param: In]
            set;
        }

        #endregion
    }
}
