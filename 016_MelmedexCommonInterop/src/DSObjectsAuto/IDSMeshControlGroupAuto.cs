/*
 * Declares the managed binding for a dual COM interface through which .NET code reads and writes a
 * COM object's meshing settings, mesh statistics and mesh-quality limits, and calls its meshing,
 * preview, export and file operations. No member has a managed body. The runtime forwards each
 * accessor and method to the COM object, either early-bound through the vtable slot given by its
 * position in this declaration or late-bound through IDispatch using its DispId. Values that take
 * an index, such as tags, worksheet entries and per-metric quality limits, appear as get_/set_
 * method pairs that share one DispId. Many operations take a caller-supplied selection-manager
 * IDispatch or an IAnsProgress object. Several properties return further COM objects as untyped
 * IDispatch wrappers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// ComImport with this Guid tells the runtime the interface is defined by an existing COM type.
  /// Casting a COM object wrapper to this interface issues QueryInterface with this IID and throws
  /// InvalidCastException if the object does not implement it. None of these members declares
  /// PreserveSig, so every call checks the native HRESULT. A failure code is raised as an
  /// exception, and the declared return type comes from the native [out, retval] parameter rather
  /// than from the HRESULT itself.
  /// </summary>
  [ComImport]
  [Guid("912552c2-af85-4bf2-b394-83f87f29da8b")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDSMeshControlGroupAuto
  {
    /// <summary>
    /// A property and each of its accessors carry the same DispId because IDispatch tells a
    /// property get from a property put by the invoke flag, not by the identifier. The BStr getter
    /// hands a native BSTR back to the marshaler, which turns it into a managed string.
    /// </summary>
    [DispId(1)]
    string Name
    {
      // The setter's only parameter is marked In, so nothing flows back into the caller's string.
      // A null string reaches the native side as a null BSTR, and what the object does with it is
      // not fixed by this declaration.
      [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    [DispId(2)]
    int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Only a getter is declared, so this value can be read but not assigned through this
    /// interface, and writing it does not compile.
    /// </summary>
    [DispId(3)]
    int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The getter returns the native IDispatch pointer wrapped as a plain object. Callers must cast
    /// it to a specific COM interface, which performs QueryInterface, or use late binding. A null
    /// native pointer comes back as null.
    /// </summary>
    [DispId(4)]
    object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Like Parent, this returns an untyped IDispatch wrapper. Nothing in this declaration states
    /// the interface of the returned object or of any items it holds.
    /// </summary>
    [DispId(5)]
    object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// DispIds are not in declaration order: 91 here follows 5 and precedes 108 and 10. Because
    /// slot order and DispId order are independent, a new member cannot be positioned by its
    /// DispId.
    /// </summary>
    [DispId(91)]
    int PhysicsPreference
    {
      [DispId(91)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(91)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(108)]
    int SolverPreference
    {
      [DispId(108)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(108)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Declared as int in both directions. The managed side accepts any 32-bit value and applies no
    /// range check before the call, so any rejection surfaces as an exception from the native
    /// HRESULT.
    /// </summary>
    [DispId(10)]
    int Relevance
    {
      [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(92)]
    int RelevanceCenter
    {
      [DispId(92)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(92)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(44)]
    int AutomaticInflation
    {
      [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(44)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Doubles pass by value as 8-byte IEEE values. No unit is declared here. get_UnitTypeByDispid
    /// and get_UnitStringByDispid take a DispId argument, so passing 70 queries them about this
    /// property.
    /// </summary>
    [DispId(70)]
    double ElementSize
    {
      [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(73)]
    int ShapeChecking
    {
      [DispId(73)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(73)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(74)]
    int ElementOrder
    {
      [DispId(74)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(74)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// With no MarshalAs, a bool on a COM interface member marshals as VARIANT_BOOL. That is a
    /// 2-byte value where true is -1 and false is 0, and the marshaler converts both directions.
    /// </summary>
    [DispId(81)]
    bool StraightSideElement
    {
      [DispId(81)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(81)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(129)]
    bool MeshMorphing
    {
      [DispId(129)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(129)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Int-valued and settable. Zero and negative values are passed through unchanged, since the
    /// interface itself enforces no bounds.
    /// </summary>
    [DispId(79)]
    int NumberOfRetries
    {
      [DispId(79)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(79)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(128)]
    int RigidBodyBehavior
    {
      [DispId(128)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(128)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Declared as int rather than bool, so this property does not get the VARIANT_BOOL conversion
    /// the bool properties use. The native value passes through as a raw 32-bit integer.
    /// </summary>
    [DispId(34)]
    int PinchUseSheetThickness
    {
      [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(34)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// A settable double, in contrast to the int-typed PinchUseSheetThickness and
    /// PinchGenerateOnRefresh around it. Its DispId, 75, is what the by-DispId unit and visibility
    /// queries expect for this value.
    /// </summary>
    [DispId(75)]
    double PinchTolerance
    {
      [DispId(75)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(75)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(76)]
    int PinchGenerateOnRefresh
    {
      [DispId(76)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(76)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Read-only 32-bit signed count. This declaration cannot carry a value above int.MaxValue
    /// (2147483647) in either this property or Elements beneath it.
    /// </summary>
    [DispId(13)]
    int Nodes { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(14)]
    int Elements { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// UnmanagedType.Struct on an object return means the native side returns a VARIANT, not an
    /// interface pointer. The marshaler converts it by its VARTYPE: a VT_DISPATCH arrives as a COM
    /// wrapper, a safe array as a managed array and an empty VARIANT as null. Unlike the
    /// IDispatch-returning neighbours, the runtime type of the result therefore depends on what the
    /// native side puts in the VARIANT.
    /// </summary>
    [DispId(16)]
    object MeshControls { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

    [DispId(77)]
    int InitialSizeSeed
    {
      [DispId(77)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(77)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(93)]
    int SmoothingOption
    {
      [DispId(93)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(93)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(94)]
    int TransitionOption
    {
      [DispId(94)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(94)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(95)]
    int SpanAngleOption
    {
      [DispId(95)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(95)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(104)]
    int AdvancedSizeFunction
    {
      [DispId(104)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(105)]
    double SpanningAngleSF
    {
      [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(105)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(106)]
    double MinSizeSF
    {
      [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(107)]
    double TransitionSF
    {
      [DispId(107)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(107)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Only a getter is declared, unlike the settable size values around it, so this double can be
    /// read but not set here.
    /// </summary>
    [DispId(78)]
    double MinEdgeSize { [DispId(78)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(120)]
    int MultiBodyOption
    {
      [DispId(120)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(120)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(45)]
    int ComponentSelectionInflation
    {
      [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(45)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(111)]
    int InflationOption
    {
      [DispId(111)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(111)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(112)]
    double FirstLayerHeight
    {
      [DispId(112)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(112)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(114)]
    int MaximumLayers
    {
      [DispId(114)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(114)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(115)]
    int NumLayers
    {
      [DispId(115)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(115)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(117)]
    double ExpansionFactor
    {
      [DispId(117)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(117)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(118)]
    double MaximumThickness
    {
      [DispId(118)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(118)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(122)]
    int InflationAlgorithm
    {
      [DispId(122)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(122)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(126)]
    bool AdvancedInflationOptions
    {
      [DispId(126)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(126)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(37)]
    int CollisionAvoidance
    {
      [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(38)]
    int FixFirstLayer
    {
      [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(38)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(41)]
    double InflationAspectRatio
    {
      [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(41)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(125)]
    double InflationGapFactor
    {
      [DispId(125)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(125)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(119)]
    int ExpansionType
    {
      [DispId(119)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(119)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(42)]
    double InflationMaximumAngle
    {
      [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(42)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(43)]
    double InflationFilletRatio
    {
      [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(43)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(39)]
    int UsePostSmoothing
    {
      [DispId(39)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(39)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(40)]
    int SmoothingIterations
    {
      [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(159)]
    int AssemblyMeshingMethod
    {
      [DispId(159)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(159)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(160)]
    int FeatureCaptureOptionGoCart
    {
      [DispId(160)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(160)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(161)]
    double FeatureAngleGoCart
    {
      [DispId(161)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(161)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(162)]
    double SagToleranceGoCart
    {
      [DispId(162)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(162)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Both the selection argument and the result are marshaled as IDispatch. Anything passed as
    /// piSelectMgrDisp must be exposable through IDispatch, such as a COM object wrapper or a
    /// COM-visible managed object. ControlType passes by value with no MarshalAs. The returned
    /// object is an untyped wrapper that callers cast to the interface they expect.
    /// </summary>
    [DispId(20)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddMeshControl([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In] DSMeshControls ControlType);

    [DispId(21)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddComment();

    /// <summary>
    /// The IAnsProgress argument is marshaled as an interface pointer with no In attribute, which
    /// is still the default in-only direction for a by-value interface. bUpdate is a plain 32-bit
    /// integer, not a VARIANT_BOOL.
    /// </summary>
    [DispId(22)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MeshParts([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] int bUpdate);

    [DispId(17)]
    object Comments { [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(18)]
    object Figures { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(6)]
    object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Returned with no MarshalAs, so the value crosses as the native representation of
    /// eObjectState's underlying type.
    /// </summary>
    [DispId(7)]
    eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(27)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddFigure();

    [DispId(19)]
    bool HasMesh { [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// PreviewDefeature, PreviewSweepable and PreviewMappable share one signature: a single in-only
    /// IDispatch selection argument and no result. Any outcome is visible only through side effects
    /// or an exception from a failing HRESULT.
    /// </summary>
    [DispId(28)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewDefeature([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    [DispId(30)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewSweepable([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    [DispId(170)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewMappable([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    [DispId(51)]
    double SurfaceArea { [DispId(51)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(52)]
    double Volume { [DispId(52)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(54)]
    int NumSurfaces { [DispId(54)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// XCentroid, YCentroid and ZCentroid are three separate read-only properties. Reading a full
    /// centroid therefore takes three independent calls, and nothing here groups them into one
    /// read.
    /// </summary>
    [DispId(60)]
    double XCentroid { [DispId(60)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(61)]
    double YCentroid { [DispId(61)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(62)]
    double ZCentroid { [DispId(62)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Unlike most status-like flags nearby, this bool has a setter, so callers can write it as
    /// well as read it.
    /// </summary>
    [DispId(80)]
    bool MeshingFailed
    {
      [DispId(80)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(80)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// MeshMetric is settable and is followed by four read-only doubles: Min, Max, Average and
    /// STDV. This declaration does not tie those values to MeshMetric. Any such relationship lives
    /// in the native object.
    /// </summary>
    [DispId(55)]
    int MeshMetric
    {
      [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(55)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(56)]
    double MeshMetricMin { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(57)]
    double MeshMetricMax { [DispId(57)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(58)]
    double MeshMetricAverage { [DispId(58)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(59)]
    double MeshMetricSTDV { [DispId(59)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(63)]
    bool IsMeshing { [DispId(63)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(82)]
    object AssemblyMesh { [DispId(82)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(8)]
    object ParameterSet { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// The file name crosses as a BSTR with In direction only. LoadFromFile, SaveToFile,
    /// UpdateFromFile and the Write* export methods below take a path this way and return nothing,
    /// so a failure shows up only as an exception from the HRESULT.
    /// </summary>
    [DispId(86)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void LoadFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFilename);

    [DispId(87)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFilename);

    [DispId(23)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearMeshQueue();

    /// <summary>
    /// The argument is an unsigned 32-bit value, so identifiers from 0 up to 4294967295 are
    /// representable. Converting from a negative int wraps, for example -1 becomes 4294967295.
    /// </summary>
    [DispId(24)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddPartToMeshQueue([In] uint cPrototypeId);

    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SurfaceMeshParts([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    /// <summary>
    /// The two filter words are uint values passed by value with no In attribute, which is still
    /// in-only for value types. The IAnsProgress argument is marshaled as an interface pointer.
    /// </summary>
    [DispId(35)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewMeshControls(uint ulFilter0, uint ulFilter1, [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(88)]
    object Images { [DispId(88)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddImage();

    [DispId(89)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateFromFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFilename);

    /// <summary>
    /// The default of false is written into each caller's compiled call by the C# compiler.
    /// Changing it here affects only callers that are recompiled, and late-bound IDispatch callers
    /// never see it. The bool crosses as VARIANT_BOOL.
    /// </summary>
    [DispId(90)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteInputFile([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] bool vbWithSkinComponents = false);

    /// <summary>
    /// EditorBrowsable(Never) only hides this member from IntelliSense. It can still be called, and
    /// since it declares no DispId its vtable position is its only binding here. Removing it would
    /// shift every later slot, so it must stay in place.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetMeshingState([In] int iState, [In] int iPartIdx);

    [DispId(97)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteFluentInputFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    /// <summary>
    /// Takes a uint identifier. No set of valid values is declared in this interface.
    /// </summary>
    [DispId(103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InvalidateState([In] uint iMethodId);

    [DispId(123)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewAutoInflation([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    [DispId(127)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AutoPinch([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(131)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ForceUpdateMeshStates();

    [DispId(130)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void InitializeMeshMorphingServices([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(109)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WritePolyFlowInputFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    [DispId(132)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteCGNSInputFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    /// <summary>
    /// Unlike PreviewDefeature and its siblings, this preview takes only an IAnsProgress object and
    /// no selection argument.
    /// </summary>
    [DispId(133)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewInflation([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(134)]
    double NumCellGapSF
    {
      [DispId(134)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(134)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(135)]
    double MaxSizeSF
    {
      [DispId(135)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(135)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(136)]
    double TransitionRatio
    {
      [DispId(136)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(136)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(137)]
    bool UsingWB2Filters { [DispId(137)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(138)]
    int RigidBodyFaceMeshType
    {
      [DispId(138)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(138)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(139)]
    double MaxFaceElementSize
    {
      [DispId(139)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(139)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// A method rather than a read-only property, so late-bound callers invoke it with the method
    /// flag instead of the property-get flag. The double comes from the native [out, retval] slot.
    /// </summary>
    [DispId(140)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetMaxSizeEitherUserOrCalculated();

    [DispId(142)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteICEMInputFiles([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    [DispId(144)]
    object MeshMetricGraph { [DispId(144)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// AttachGraphListeners and CleanMeshMetrics take no arguments and return nothing. Their effect
    /// lies entirely inside the COM object, and this declaration fixes no order between them and
    /// MeshMetricGraph.
    /// </summary>
    [DispId(145)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AttachGraphListeners();

    [DispId(146)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CleanMeshMetrics();

    [DispId(147)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteTGridGeometryFile([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    [DispId(148)]
    bool HasOverlappingNamedSelections { [DispId(148)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(149)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawOverlappingNamedSelections([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    /// <summary>
    /// Returns an untyped IDispatch wrapper. The element type of the identifiers it holds is not
    /// declared here.
    /// </summary>
    [DispId(150)]
    object PrototypeIdsWithOneElementThickness { [DispId(150)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Although named with a get_ prefix, this is declared as a plain method with its own DispId,
    /// 151. Its argument is a DispId of this interface, for example 70 for ElementSize or 75 for
    /// PinchTolerance. get_UnitStringByDispid (152) and get_ParamNameByDispid (153) take the same
    /// kind of argument.
    /// </summary>
    [DispId(151)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_UnitTypeByDispid([In] int dispid);

    [DispId(152)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_UnitStringByDispid([In] int dispid);

    [DispId(153)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// GeomType is a raw 32-bit integer. The interface lists no named values for it.
    /// </summary>
    [DispId(154)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetAddPinchControlGeom([In] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In] int GeomType);

    [DispId(155)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewHoleRemovable([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    [DispId(156)]
    int SheetHoleRemoval
    {
      [DispId(156)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(156)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(157)]
    double HoleTolerance
    {
      [DispId(157)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(157)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(158)]
    double FirstAspectRatio
    {
      [DispId(158)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(158)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// The collection crosses as an in-only interface pointer. The caller keeps its own reference,
    /// and the interface declares no result.
    /// </summary>
    [DispId(163)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CleanPartOrBody([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piDsIds);

    [DispId(165)]
    int TessellationRefinementOptionGoCart
    {
      [DispId(165)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(165)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Takes an int version number passed by value. Nothing in this declaration restricts which
    /// values are accepted.
    /// </summary>
    [DispId(166)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CheckDataAfterResume([In] int iDatabaseVersion);

    [DispId(168)]
    double MeshDefeatureTol
    {
      [DispId(168)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(168)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(169)]
    int AutoMeshDefeaturing
    {
      [DispId(169)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(169)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(171)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CheckMixedMethods();

    /// <summary>
    /// MissingTessellationVisited, FindMissingTessellations, NumMissingTessellations,
    /// AddMissingTessellationComponent and DrawMissingTessellations are separate calls. Only the
    /// declarations are fixed here: the count and the index argument are both int, so a loop over
    /// one can pass the other without conversion.
    /// </summary>
    [DispId(172)]
    bool MissingTessellationVisited { [DispId(172)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(173)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void FindMissingTessellations();

    [DispId(174)]
    int NumMissingTessellations { [DispId(174)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The int index passes by value, and the result is an untyped IDispatch wrapper that is null
    /// when the native side returns a null pointer.
    /// </summary>
    [DispId(175)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddMissingTessellationComponent([In] int index);

    [DispId(176)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawMissingTessellations();

    [DispId(177)]
    double LastAspectRatio
    {
      [DispId(177)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(177)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(178)]
    int KeepSolidMeshGoCart
    {
      [DispId(178)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(178)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(179)]
    int ProximitySFSources
    {
      [DispId(179)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(179)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(181)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddNamedSelectionList();

    [DispId(183)]
    int NumNamedSelectionEntries { [DispId(183)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(188)]
    bool DirectMeshingRecording
    {
      [DispId(188)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(188)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(191)]
    int DirectMeshingRecordingNumEntries
    {
      [DispId(191)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(191)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// get_WorkSheetNamedSelectionId and set_WorkSheetNamedSelectionId share DispId 180 because
    /// IDispatch treats them as the get and put of one indexed property. C# cannot declare such a
    /// property on an interface, so each half is a separate method with its own vtable slot, and
    /// both must keep their positions.
    /// </summary>
    [DispId(180)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint get_WorkSheetNamedSelectionId([In] int index);

    [DispId(180)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_WorkSheetNamedSelectionId([In] int index, [In] uint newVal);

    /// <summary>
    /// Hidden from IntelliSense and declared without a DispId, yet still callable early-bound. Its
    /// vtable slot between set_WorkSheetNamedSelectionId and ClearNamedSelectionList must be
    /// preserved.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteNamedSelectionList([In] int index);

    [DispId(184)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearNamedSelectionList();

    [DispId(185)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DumpMeshPropertiesToTextFile([In] [MarshalAs(UnmanagedType.BStr)] string outFile);

    [DispId(189)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddMeshWrapper();

    /// <summary>
    /// A null IAnsProgress, the default, crosses as a null interface pointer. The compiler inserts
    /// that default at each call site, so WorksheetGenerateMeshAtStep(3) passes step 3 and null.
    /// </summary>
    [DispId(190)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WorksheetGenerateMeshAtStep([In] int step, [In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress = null);

    [DispId(193)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WorksheetValidateRecording();

    [DispId(196)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MeshWorksheetGenerateMesh([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress = null);

    [DispId(197)]
    int TriangleSurfaceMesh
    {
      [DispId(197)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(197)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// DispId 229 appears between 197 and 198. This is another case where declaration order, not
    /// DispId order, fixes the slot.
    /// </summary>
    [DispId(229)]
    bool AsymMappedMeshEnabled
    {
      [DispId(229)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(229)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(198)]
    int AssemblyMeshSewn { [DispId(198)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The get and set methods share DispId 199 as one indexed property. Both the index and the
    /// value are plain ints, not VARIANT_BOOL.
    /// </summary>
    [DispId(199)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_MeshWorksheetNamedSelectionActive([In] int index);

    [DispId(199)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_MeshWorksheetNamedSelectionActive([In] int index, [In] int newVal);

    [DispId(200)]
    bool GeneratingMeshInSteps { [DispId(200)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(201)]
    double ProximityMinSizeSF
    {
      [DispId(201)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(201)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(202)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetDisplayInternalMinSize();

    [DispId(203)]
    bool MeshControlGroupMeshState { [DispId(203)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The tag members use their own DispId range, 10002 to 10006, apart from the rest of the
    /// interface. get_Tag and set_Tag share 10006 as one indexed property, and the index is uint,
    /// the same type as TagCount.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(204)]
    int IntersectionFeatureCreation
    {
      [DispId(204)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(204)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(205)]
    int MorphingFrequency
    {
      [DispId(205)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(205)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// Returns a VARIANT_BOOL converted to a managed bool. The tag text crosses as an in-only BSTR.
    /// </summary>
    [DispId(10005)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    [DispId(10002)]
    uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(206)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AttachMesh([In] [MarshalAs(UnmanagedType.BStr)] string bsFilename);

    /// <summary>
    /// LastError is readable and writable, so a caller can clear or overwrite it. Both accessors
    /// marshal the text as a BSTR.
    /// </summary>
    [DispId(207)]
    string LastError
    {
      [DispId(207)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(207)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    [DispId(210)]
    bool FromRefreshAssembly
    {
      [DispId(210)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(210)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(212)]
    int TopologyChecks
    {
      [DispId(212)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(212)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Like SetMeshingState, this is hidden and has no DispId. Its slot between TopologyChecks and
    /// NumCpuPartMeshing must stay where it is.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetACTMeshingState([In] int iState, [In] int iPartId);

    [DispId(213)]
    int NumCpuPartMeshing
    {
      [DispId(213)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(213)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(214)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDesignpointUpdateFlag([In] int newVal);

    /// <summary>
    /// The enum-like type crosses with no MarshalAs in both accessors, as its underlying native
    /// value.
    /// </summary>
    [DispId(215)]
    DSMeshDisplayStyle DisplayStyle
    {
      [DispId(215)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(215)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(216)]
    bool ReadOnly
    {
      [DispId(216)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(216)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(217)]
    int UseFixedSFForSheets
    {
      [DispId(217)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(217)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// A read-only BSTR property. No setter exists here, so the path it reports cannot be changed
    /// through this interface.
    /// </summary>
    [DispId(220)]
    string MeshCustomPhysicsPreferenceXMLFile { [DispId(220)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(218)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void NotifyMeshControlGroup();

    [DispId(219)]
    int PolyflowExportUnit
    {
      [DispId(219)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(219)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// RepairOverlappingContactRegions and RepairOverlappingNamedSelections mark their IAnsProgress
    /// argument In explicitly. The effect is the same as the unmarked progress arguments elsewhere.
    /// </summary>
    [DispId(221)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RepairOverlappingContactRegions([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(222)]
    int FluentExportMeshType
    {
      [DispId(222)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(222)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(223)]
    int CacheSizeFunction
    {
      [DispId(223)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(223)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(228)]
    bool WashersEnabled
    {
      [DispId(228)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(228)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(225)]
    double WasherHeight
    {
      [DispId(225)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(225)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(226)]
    bool WasherMoveNodes
    {
      [DispId(226)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(226)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(227)]
    double WasherMoveTolerance
    {
      [DispId(227)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(227)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(224)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RepairOverlappingNamedSelections([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(141)]
    int LayersInThinRegion
    {
      [DispId(141)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(141)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// GlobalTargetQuality (47), GlobalTargetSkewness (48), GlobalTargetJacobianRatio (49) and
    /// GlobalTargetMinLength (209) are settable. Each has a read-only ...UserOrDefault companion
    /// under its own DispId (230 to 233), so reading the companion is a separate call with a
    /// separate identifier.
    /// </summary>
    [DispId(47)]
    double GlobalTargetQuality
    {
      [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(47)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(48)]
    double GlobalTargetSkewness
    {
      [DispId(48)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(48)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(49)]
    double GlobalTargetJacobianRatio
    {
      [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(49)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(64)]
    int GlobalUseCustomTargetLimit
    {
      [DispId(64)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(64)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(208)]
    object IndependentMesh { [DispId(208)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(209)]
    double GlobalTargetMinLength
    {
      [DispId(209)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(209)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(230)]
    double GlobalTargetQualityUserOrDefault { [DispId(230)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(231)]
    double GlobalTargetSkewnessUserOrDefault { [DispId(231)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(232)]
    double GlobalTargetJacobianRatioUserOrDefault { [DispId(232)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(233)]
    double GlobalTargetMinLengthUserOrDefault { [DispId(233)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Takes a DispId of this interface. For example, IsPropertyVisible(47) asks about
    /// GlobalTargetQuality, and the result returns as VARIANT_BOOL converted to bool.
    /// </summary>
    [DispId(234)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsPropertyVisible([In] int dispid);

    [DispId(235)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string ShowPickedTopoidsHelper();

    /// <summary>
    /// Declared void, so whatever this helper computes is not handed back through this signature.
    /// </summary>
    [DispId(236)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetNumTopoEntitiesHelper([In] int partid);

    [DispId(237)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ForcePickRefHelper([In] [MarshalAs(UnmanagedType.Interface)] IAnsUINTColl refidArray);

    /// <summary>
    /// Both identifiers are unsigned 32-bit values passed by value.
    /// </summary>
    [DispId(238)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ForcePickTopoHelper([In] uint partid, [In] uint topoid);

    [DispId(239)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveMeshToFileHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] int type);

    [DispId(240)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveMeshReportHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] uint filter);

    [DispId(241)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveBodiesToXMLHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    [DispId(242)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ToggleShowMeshStats();

    [DispId(243)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void WriteNumTopoEntitiesToFileHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] int partid);

    [DispId(244)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetShowDetailedMeshStats();

    [DispId(245)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveBodiesReport([In] [MarshalAs(UnmanagedType.BStr)] string filename);

    /// <summary>
    /// DrawProtectedTopos and DrawSuppressedTopos are hidden and have no DispId. Their vtable
    /// positions are their only binding. Each takes an int dimension and an in-only IDispatch
    /// selection manager.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawProtectedTopos([In] int dimension, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawSuppressedTopos([In] int dimension, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);

    [DispId(250)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UpdateMeshPrefs([In] int actionFlag);

    [DispId(251)]
    bool UseCurvatureSize
    {
      [DispId(251)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(251)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(252)]
    bool UseProximitySize
    {
      [DispId(252)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(252)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(259)]
    double BoundingBoxSize { [DispId(259)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// SuppressTopos, UnsuppressTopos, CanSuppressTopos and CanUnsuppressTopos all take the same
    /// int dimension argument. The two Can... methods return their answer as a VARIANT_BOOL
    /// converted to bool.
    /// </summary>
    [DispId(260)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SuppressTopos([In] int iDim, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);

    [DispId(261)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void UnsuppressTopos([In] int iDim, [In] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);

    [DispId(262)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanSuppressTopos([In] int iDim);

    [DispId(263)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanUnsuppressTopos([In] int iDim);

    /// <summary>
    /// iNum is an out int, marshaled as a pointer the native side writes. pVal is a raw IntPtr
    /// passed by value, so the marshaler neither allocates nor frees anything for it, and any data
    /// the native side writes lands in memory the caller's pointer addresses.
    /// </summary>
    [DispId(271)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetSuppressedReferences([In] int iDim, out int iNum, [Out] IntPtr pVal);

    [DispId(264)]
    int FluentExportFilterMeshOption
    {
      [DispId(264)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(264)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(265)]
    int SizeFormulationOption
    {
      [DispId(265)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(265)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(266)]
    double AverageSurfaceArea { [DispId(266)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// GetShowEnableDSMesherLogging and GetShowEnableLogging return plain ints.
    /// EnableDSMeshingLogging and EnableLogging take an int mode. The interface does not list the
    /// mode values.
    /// </summary>
    [DispId(267)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetShowEnableDSMesherLogging();

    [DispId(268)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetShowEnableLogging();

    [DispId(269)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableDSMeshingLogging([In] int mode);

    [DispId(270)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableLogging([In] int mode);

    [DispId(272)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ShowDefeatureTopos([In] uint topoType);

    [DispId(83)]
    int Resolution
    {
      [DispId(83)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(83)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(85)]
    bool UseAdaptiveSize
    {
      [DispId(85)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(85)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// DispId 26 is one of the lowest in the interface, yet this property sits near the end of the
    /// declaration. This again shows that DispIds do not track slot order.
    /// </summary>
    [DispId(26)]
    double ScaffoldAbsoluteDistanceTol
    {
      [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(275)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DebugProtectedRef();

    [DispId(276)]
    bool UseScaffolding
    {
      [DispId(276)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(276)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(277)]
    bool ScaffoldUseQuadMesh
    {
      [DispId(277)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(277)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(278)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveTopoIDsToFileHelper([In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] [MarshalAs(UnmanagedType.BStr)] string topoidString);

    [DispId(279)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableUnmeshedFaces([In] int mode);

    [DispId(280)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EnableUnconnectedFreeEdges([In] int mode);

    /// <summary>
    /// The range is exchanged as free text in a BSTR. No format for the string is declared here.
    /// </summary>
    [DispId(282)]
    string ScaffoldAbsoluteDistanceTolRange
    {
      [DispId(282)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(282)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    [DispId(283)]
    bool MultiConnectionSteps
    {
      [DispId(283)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(283)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// The scaffolder worksheet members use indexed get/set pairs: 284 for the active flag, 289 for
    /// the named-selection identifier, 290 for the tolerance text and 292 for the connection
    /// option. All take an int index, and each half occupies its own vtable slot.
    /// </summary>
    [DispId(284)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_ScaffolderWorksheetEntryActive([In] int index);

    [DispId(284)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ScaffolderWorksheetEntryActive([In] int index, [In] int newVal);

    [DispId(285)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddScaffolderWorksheetEntry();

    [DispId(286)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearScaffolderWorksheetEntries();

    [DispId(287)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeleteScaffolderWorksheetEntry([In] int index);

    [DispId(288)]
    int NumNamedSelectionEntriesScaffolder { [DispId(288)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(289)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint get_ScaffolderWorkSheetNamedSelectionId([In] int index);

    [DispId(289)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ScaffolderWorkSheetNamedSelectionId([In] int index, [In] uint newVal);

    /// <summary>
    /// The tolerance for an entry is read and written as a BSTR, not as a double, so parsing and
    /// formatting are the caller's concern.
    /// </summary>
    [DispId(290)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ScaffolderWorksheetConnectionTolerances([In] int index);

    [DispId(290)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ScaffolderWorksheetConnectionTolerances([In] int index, [In] [MarshalAs(UnmanagedType.BStr)] string Val);

    [DispId(273)]
    double ConnectionSize
    {
      [DispId(273)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(273)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(292)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_ScaffolderWorksheetConnectionOption([In] int index);

    [DispId(292)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_ScaffolderWorksheetConnectionOption([In] int index, [In] int Val);

    [DispId(293)]
    int WorksheetActive
    {
      [DispId(293)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(293)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// LocalConnectionTol is also string-typed, like ScaffoldAbsoluteDistanceTolRange, while
    /// ConnectionSize just above is a double.
    /// </summary>
    [DispId(294)]
    string LocalConnectionTol
    {
      [DispId(294)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(294)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set;
    }

    [DispId(295)]
    int ConnectionTolType
    {
      [DispId(295)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(295)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(296)]
    bool ScaffoldingRecording
    {
      [DispId(296)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(296)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(297)]
    int LocalConnectionOption
    {
      [DispId(297)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(297)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(298)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectUnconnectedFacesNearUnconnectedEdges();

    [DispId(299)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsPrimeScaffoldDriverInit();

    [DispId(300)]
    double CoplanarAngleTol
    {
      [DispId(300)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(300)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// The mode argument passes by value with no MarshalAs, as the native value of
    /// _eFileHelperMode.
    /// </summary>
    [DispId(301)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PrimeMeshFileHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] _eFileHelperMode mode);

    [DispId(302)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SaveMeshReportForPartHelper([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] uint filter);

    [DispId(303)]
    bool SplittingOption
    {
      [DispId(303)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(303)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(304)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SelectOverlappingFaces();

    [DispId(305)]
    bool IsSelectionEngineeringModelScope { [DispId(305)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Both defaults are compiled into each call site. DeletePartsCreatedFromWelds() passes (false,
    /// true), and DeletePartsCreatedFromWelds(true) passes (true, true). Both bools cross as
    /// VARIANT_BOOL. DeletePartsCreatedFromSpotWelds below uses the same defaults.
    /// </summary>
    [DispId(306)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeletePartsCreatedFromWelds([In] bool refreshAssembly = false, [In] bool clearMesh = true);

    /// <summary>
    /// The location goes in as an IAnsXYZ interface pointer, and a different IAnsXYZ pointer comes
    /// back as the result. A null result returns as null.
    /// </summary>
    [DispId(307)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsXYZ GetPrimeFaceNormalAtLoc([In] uint refId, [In] [MarshalAs(UnmanagedType.Interface)] IAnsXYZ location);

    [DispId(308)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object AddWeldControlGroup();

    /// <summary>
    /// operationMode is a raw int, and the progress object defaults to null at compiled call sites.
    /// </summary>
    [DispId(310)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GeneratePrimeMesh([In] int operationMode, [In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress = null);

    [DispId(309)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DeletePartsCreatedFromSpotWelds([In] bool refreshAssembly = false, [In] bool clearMesh = true);

    /// <summary>
    /// Separate from the argument-free ForceUpdateMeshStates (131). This overload-like method has
    /// its own name, DispId and slot, and takes a VARIANT_BOOL flag.
    /// </summary>
    [DispId(312)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ForceUpdateMeshStatesLogic([In] bool refreshAssembly);

    [DispId(313)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewWelds([MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);

    [DispId(316)]
    int MinimizeNumTriangles
    {
      [DispId(316)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(316)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(314)]
    object ProximityLookupForAdjFaces { [DispId(314)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(315)]
    object ProximityLookupForBeams { [DispId(315)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// Pairs with the read-only GlobalTargetExplicitAspectRatioUserOrDefault, which is declared
    /// much later under DispId 336.
    /// </summary>
    [DispId(317)]
    double GlobalTargetExplicitAspectRatio
    {
      [DispId(317)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(317)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Takes three unsigned 32-bit values passed by value. Their accepted ranges are not declared
    /// here.
    /// </summary>
    [DispId(359)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateMeshQualityNamedSelection([In] uint index, [In] uint category, [In] uint nmType);

    /// <summary>
    /// ComputeMeshQualityMetrics, ValidateMeshQualityMetrics, ResetMeshQualityMetrics and
    /// RefreshMeshQualityGridInfo take no arguments and return nothing. Any required order between
    /// them is not expressed in this interface.
    /// </summary>
    [DispId(361)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ComputeMeshQualityMetrics();

    [DispId(362)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ValidateMeshQualityMetrics();

    [DispId(369)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ResetMeshQualityMetrics();

    [DispId(388)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RefreshMeshQualityGridInfo();

    [DispId(395)]
    int MeshQualityAdvanceView
    {
      [DispId(395)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(395)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// Despite the get_ prefix, this is a plain method under DispId 396. It takes a DSMeshMetric by
    /// value and returns a BSTR converted to a managed string.
    /// </summary>
    [DispId(396)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_PreferenceIDFromMetric([In] DSMeshMetric meshMetric);

    [DispId(423)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MeshQualityWorksheetLoadFile([In] [MarshalAs(UnmanagedType.BStr)] string file);

    [DispId(424)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void MeshQualityWorksheetSaveFile([In] [MarshalAs(UnmanagedType.BStr)] string file);

    [DispId(425)]
    int MeshQualityTabIndex
    {
      [DispId(425)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(425)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// The surface-quality members are all indexed by uint. Active, warning and error limits are
    /// get/set pairs sharing DispIds 318, 320 and 321, and the remaining per-index values are
    /// read-only. getNumShellMeshQualityMetrics returns a uint of the same type as the index.
    /// </summary>
    [DispId(318)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SurfaceMeshQualityActiveMetric([In] uint index);

    [DispId(318)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SurfaceMeshQualityActiveMetric([In] uint index, [In] int newVal);

    [DispId(320)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SurfaceMeshQualityWarningMetric([In] uint index);

    [DispId(320)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SurfaceMeshQualityWarningMetric([In] uint index, [In] double newVal);

    [DispId(321)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SurfaceMeshQualityErrorMetric([In] uint index);

    [DispId(321)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SurfaceMeshQualityErrorMetric([In] uint index, [In] double val);

    /// <summary>
    /// DispIds 391 and 392 sit among 320-range neighbours. Their slot positions follow from where
    /// they are declared, not from their numbers.
    /// </summary>
    [DispId(391)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SurfaceMeshQualityPercentageWarning([In] uint index);

    [DispId(392)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SurfaceMeshQualityWarningCount([In] uint index);

    [DispId(346)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SurfaceMeshQualityPercentageFailed([In] uint index);

    [DispId(347)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SurfaceMeshQualityCountFailed([In] uint index);

    [DispId(348)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SurfaceMeshQualityWorstMetricValue([In] uint index);

    [DispId(353)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SurfaceMeshQualityWorstMetricBackgroundColor([In] uint index);

    [DispId(355)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SurfaceMeshQualityWorstMetricTooltip([In] uint index);

    [DispId(363)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_SurfaceMeshQualityWarningLimitIsDefault([In] uint index);

    [DispId(364)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_SurfaceMeshQualityErrorLimitIsDefault([In] uint index);

    [DispId(322)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SurfaceMeshQualityMetricName([In] uint index);

    [DispId(344)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SurfaceMeshQualityIsTargetMetric([In] uint index);

    [DispId(342)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint getNumShellMeshQualityMetrics();

    /// <summary>
    /// Has no get_ prefix but still takes a uint index. It returns a DSMeshMetric by value rather
    /// than a number or string.
    /// </summary>
    [DispId(323)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    DSMeshMetric SurfaceMeshQualityVisualizeDisplayMetric([In] uint index);

    [DispId(384)]
    uint SurfaceTabState { [DispId(384)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(343)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint getNumSolidMeshQualityMetrics();

    /// <summary>
    /// The volume-quality members repeat the surface pattern with their own DispIds, 325 to 366 and
    /// 393 to 394. Indices are uint, and getNumSolidMeshQualityMetrics returns the matching uint
    /// type.
    /// </summary>
    [DispId(325)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VolumeMeshQualityActiveMetric([In] uint index);

    [DispId(325)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_VolumeMeshQualityActiveMetric([In] uint index, [In] int newVal);

    [DispId(327)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VolumeMeshQualityWarningMetric([In] uint index);

    [DispId(327)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_VolumeMeshQualityWarningMetric([In] uint index, [In] double newVal);

    [DispId(328)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VolumeMeshQualityErrorMetric([In] uint index);

    [DispId(328)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_VolumeMeshQualityErrorMetric([In] uint index, [In] double val);

    [DispId(393)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VolumeMeshQualityPercentageWarning([In] uint index);

    [DispId(394)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VolumeMeshQualityWarningCount([In] uint index);

    [DispId(349)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VolumeMeshQualityPercentageFailed([In] uint index);

    [DispId(350)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_VolumeMeshQualityCountFailed([In] uint index);

    [DispId(351)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_VolumeMeshQualityWorstMetricValue([In] uint index);

    [DispId(354)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_VolumeMeshQualityWorstMetricBackgroundColor([In] uint index);

    [DispId(356)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_VolumeMeshQualityWorstMetricTooltip([In] uint index);

    [DispId(365)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_VolumeMeshQualityWarningLimitIsDefault([In] uint index);

    [DispId(366)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_VolumeMeshQualityErrorLimitIsDefault([In] uint index);

    [DispId(329)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_VolumeMeshQualityMetricName([In] uint index);

    [DispId(345)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SolidMeshQualityIsTargetMetric([In] uint index);

    [DispId(330)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    DSMeshMetric VolumeMeshQualityVisualizeDisplayMetric([In] uint index);

    [DispId(385)]
    uint SolidTabState { [DispId(385)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The solid-surface quality members form a third indexed family, DispIds 370 to 390.
    /// getNumSolidSurfaceMeshQualityMetrics returns a uint, the same type as the index each member
    /// takes.
    /// </summary>
    [DispId(370)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint getNumSolidSurfaceMeshQualityMetrics();

    [DispId(371)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SolidSurfaceMeshQualityActiveMetric([In] uint index);

    [DispId(371)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SolidSurfaceMeshQualityActiveMetric([In] uint index, [In] int newVal);

    [DispId(372)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SolidSurfaceMeshQualityWarningMetric([In] uint index);

    [DispId(372)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SolidSurfaceMeshQualityWarningMetric([In] uint index, [In] double newVal);

    [DispId(373)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SolidSurfaceMeshQualityErrorMetric([In] uint index);

    [DispId(373)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_SolidSurfaceMeshQualityErrorMetric([In] uint index, [In] double val);

    [DispId(389)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SolidSurfaceMeshQualityPercentageWarning([In] uint index);

    [DispId(390)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SolidSurfaceMeshQualityWarningCount([In] uint index);

    [DispId(374)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SolidSurfaceMeshQualityMetricName([In] uint index);

    [DispId(375)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SolidSurfaceMeshQualityIsTargetMetric([In] uint index);

    [DispId(376)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    DSMeshMetric SolidSurfaceMeshQualityVisualizeDisplayMetric([In] uint index);

    [DispId(377)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_SolidSurfaceMeshQualityWarningLimitIsDefault([In] uint index);

    [DispId(378)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool get_SolidSurfaceMeshQualityErrorLimitIsDefault([In] uint index);

    [DispId(379)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SolidSurfaceMeshQualityPercentageFailed([In] uint index);

    [DispId(380)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int get_SolidSurfaceMeshQualityCountFailed([In] uint index);

    [DispId(381)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double get_SolidSurfaceMeshQualityWorstMetricValue([In] uint index);

    [DispId(382)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SolidSurfaceMeshQualityWorstMetricBackgroundColor([In] uint index);

    [DispId(383)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_SolidSurfaceMeshQualityWorstMetricTooltip([In] uint index);

    [DispId(367)]
    bool HasSolidsInModel { [DispId(367)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(368)]
    bool HasSheetsInModel { [DispId(368)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// CheckMetricRange and CompareWarningLimitToErrorLimit take a DSMeshMetric plus double limits
    /// and return a VARIANT_BOOL converted to bool, so callers get a yes-or-no answer with no
    /// detail.
    /// </summary>
    [DispId(386)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CheckMetricRange([In] DSMeshMetric meshMetric, [In] double limit);

    [DispId(387)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CompareWarningLimitToErrorLimit([In] DSMeshMetric meshMetric, [In] double warningLimit, [In] double errorLimit);

    /// <summary>
    /// Returns one collection as the result and a second through the out parameter. The native side
    /// writes an interface pointer into the out slot, and the marshaler wraps it, or yields null
    /// for a null pointer.
    /// </summary>
    [DispId(331)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl SmartLookupAdjTopologies([In] uint iRefId, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pAdjFaces);

    [DispId(332)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl SmartLookupAdjFaces([In] uint iRefId);

    /// <summary>
    /// iTol is a 4-byte float, unlike the doubles elsewhere. A double tolerance needs an explicit
    /// cast and loses precision: 0.1 becomes 0.100000001490116 as a float.
    /// </summary>
    [DispId(333)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl LookupAdjTopologiesByTol([In] uint iRefId, [In] float iTol, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl pAdjFaces);

    [DispId(334)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IAnsUINTColl LookupAdjFacesByTol([In] uint iRefId, [In] float iTol);

    [DispId(335)]
    int CurrentConfiguration
    {
      [DispId(335)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(335)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    [DispId(336)]
    double GlobalTargetExplicitAspectRatioUserOrDefault { [DispId(336)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(337)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsMeshMetricVisible([In] uint index);

    [DispId(338)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ColorByMeshingEngine();

    [DispId(339)]
    bool CreateInflatedTets
    {
      [DispId(339)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(339)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// The weld identifiers are passed as an untyped IDispatch object, not as IAnsUINTColl.
    /// Whatever object the caller supplies must be exposable through IDispatch.
    /// </summary>
    [DispId(340)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewMeshOnWelds([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] [MarshalAs(UnmanagedType.IDispatch)] object piWeldIds);

    [DispId(341)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool HasValidWeldControl();

    /// <summary>
    /// Adds a uint weld identifier and an IDispatch row-index object to the progress argument. As
    /// with PreviewMeshOnWelds, the result is void.
    /// </summary>
    [DispId(352)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewMeshOnWeldWorksheet([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] uint iWeldId, [In] [MarshalAs(UnmanagedType.IDispatch)] object piRowIndices);

    [DispId(357)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsProtoCurveAndScopedToWeld([In] uint protoId);

    [DispId(358)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewMeshOnWeldCurves([In] [MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] [MarshalAs(UnmanagedType.IDispatch)] object piProtoIds);

    [DispId(360)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void PreviewFeatureSuppressible([In] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);

    /// <summary>
    /// NumBeamElements, NumBeam3 and NumBeam4 are independent read-only ints. Nothing in this
    /// declaration ties the total to its parts, and each read is its own call.
    /// </summary>
    [DispId(397)]
    int NumBeamElements { [DispId(397)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(398)]
    int NumBeam3 { [DispId(398)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(399)]
    int NumBeam4 { [DispId(399)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(400)]
    int NumLine2 { [DispId(400)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(401)]
    int NumLine3 { [DispId(401)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// The shell and solid totals, NumShellElements and NumSolidElements, sit beside per-type
    /// counts in the same way. Any relation between them is held by the native object, not stated
    /// here.
    /// </summary>
    [DispId(402)]
    int NumShellElements { [DispId(402)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(403)]
    int NumTriShell3 { [DispId(403)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(404)]
    int NumTriShell6 { [DispId(404)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(405)]
    int NumQuadShell4 { [DispId(405)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(406)]
    int NumQuadShell8 { [DispId(406)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(407)]
    int NumSolidElements { [DispId(407)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(408)]
    int NumTet4 { [DispId(408)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(409)]
    int NumTet10 { [DispId(409)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(410)]
    int NumHex8 { [DispId(410)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(411)]
    int NumHex20 { [DispId(411)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(412)]
    int NumWedge6 { [DispId(412)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(413)]
    int NumWedge15 { [DispId(413)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(414)]
    int NumPyramid5 { [DispId(414)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(415)]
    int NumPyramid13 { [DispId(415)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(416)]
    int NumPolyhedral { [DispId(416)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(417)]
    int NumAuxElements { [DispId(417)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(418)]
    int NumPoint { [DispId(418)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(419)]
    int NumEmagLine { [DispId(419)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(420)]
    int NumEmagArc { [DispId(420)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(421)]
    int NumEmagCircle { [DispId(421)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(422)]
    int NumGeneral { [DispId(422)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// A settable VARIANT_BOOL flag declared among the read-only counts, so it is the only member
    /// in this run that can be written.
    /// </summary>
    [DispId(426)]
    bool ShowDetailedStatistics
    {
      [DispId(426)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(426)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set;
    }

    /// <summary>
    /// NumCornerNodes, NumMidNodes, NumSharedNodes and NumOrientationNodes are the last four slots
    /// of the vtable. They are read-only 32-bit counts read through separate calls.
    /// </summary>
    [DispId(427)]
    int NumCornerNodes { [DispId(427)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(428)]
    int NumMidNodes { [DispId(428)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(429)]
    int NumSharedNodes { [DispId(429)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(430)]
    int NumOrientationNodes { [DispId(430)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
  }
}
