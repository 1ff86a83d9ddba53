/*
 * Declares the managed view of a dual COM interface through which .NET code drives a native
 * meshing object. Callers hand it managers, a context, progress and translation services, and
 * logging options, and can write or read its input files in a directory. It also runs post-mesh
 * edits and node morphs and looks up part, body and face ids for pull features. Every member
 * crosses into the native object through COM interop, early-bound by vtable slot or late-bound by
 * dispatch id, with arguments marshalled as each parameter's attributes say. Refresh and the
 * Execute methods take no input of their own, so they can only work from what earlier calls and
 * property sets handed to the object.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver;

/// <summary>
/// ComImport with this Guid makes the runtime treat the interface as the COM interface with that
/// IID: casting a COM object to it issues QueryInterface for that IID, so the Guid must match the
/// native declaration exactly or the cast throws InvalidCastException. Being dual, it is callable
/// both through its vtable and through IDispatch by the DispIds below.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("a08ca194-302d-484c-8c24-591eb29a1391")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IPrimeMeshEditDriver : global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
{
    /// <summary>
    /// InternalCall means no managed body exists; the runtime routes each call to the native
    /// object. Vtable slots follow declaration order, so reordering, inserting or removing members
    /// breaks early-bound calls even though the DispIds would still match for late-bound callers.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Clear();
    
    /// <summary>
    /// The int here is the method's result value, separate from the HRESULT: without PreserveSig a
    /// failing HRESULT is raised as a COMException before any value comes back, so this code
    /// carries only what the native method returns in its result slot.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(2)]
    int ReturnCode();
    
    /// <summary>
    /// The default argument is compiled into each caller, so changing it here only affects code
    /// rebuilt afterwards. bool on a COM interface marshals as VARIANT_BOOL by default, so true
    /// crosses as -1, not 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(3)]
    bool Refresh([System.Runtime.InteropServices.In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
    
    /// <summary>
    /// The manager crosses as a raw IUnknown pointer, not a typed interface, so any COM object is
    /// accepted here and type checks are left to the native side. GetWBConfigManager returns only
    /// the object, not the id passed alongside it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(4)]
    void SetWBConfigManager([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piConfigMgr, [System.Runtime.InteropServices.In] uint iConfigId);
    
    /// <summary>
    /// The result is a runtime callable wrapper over an IUnknown pointer; callers must cast it to
    /// the interface they need, which issues QueryInterface and throws InvalidCastException if that
    /// interface is not supported.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(5)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    object GetWBConfigManager();
    
    /// <summary>
    /// Same raw IUnknown hand-off as SetWBConfigManager, here paired with an assembly id;
    /// GetPmPartManager gives back the object alone.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(6)]
    void SetPmPartManager([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPartMgr, [System.Runtime.InteropServices.In] uint iAsmId);
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(7)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
    object GetPmPartManager();
    
    /// <summary>
    /// The DispId on the property and on each accessor makes the getter and setter the dispatch get
    /// and put of the same id 8. Interface marshalling passes a pointer typed as IMeshingProgress,
    /// and setting null passes a null pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    IMeshingProgress MeshingProgress
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }
    
    /// <summary>
    /// This and the other object-typed properties below cross as bare IUnknown, so their contents
    /// are opaque at this level and a caller must cast the returned wrapper before use.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    object AssemblyMesh
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(9)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    /// <summary>
    /// With no MarshalAs, _MeshingContext uses its default interop marshalling in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    _MeshingContext MeshingContext
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(10)]
        [param: System.Runtime.InteropServices.In]
        set;
    }
    
    [System.Runtime.InteropServices.DispId(11)]
    object MeshingControls
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    [System.Runtime.InteropServices.DispId(12)]
    object MeshingState
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    [System.Runtime.InteropServices.DispId(13)]
    object ReferenceManager
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(13)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    [System.Runtime.InteropServices.DispId(14)]
    object SystemVariables
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    /// <summary>
    /// BStr marshalling copies the managed string into a freshly allocated BSTR for the call and
    /// frees it afterwards; a returned BSTR is converted to a managed string and released by
    /// interop. A null string crosses as a null BSTR.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    string ProjectDirectory
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(15)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    [System.Runtime.InteropServices.DispId(16)]
    string ProjectName
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(16)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }
    
    /// <summary>
    /// A plain int with no enum type, so nothing in this declaration limits its range; any value
    /// reaches the native setter unchecked on the managed side.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    int MeshingDriverMode
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(17)]
        [param: System.Runtime.InteropServices.In]
        set;
    }
    
    /// <summary>
    /// Write and Read take matching arguments: a directory as a BSTR plus a flag that defaults to
    /// false when omitted, the default again being fixed into each caller at compile time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(18)]
    void WriteDriverInputFiles(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dirName, 
        [System.Runtime.InteropServices.In] bool isProjectSave = false);
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(19)]
    void ReadDriverInputFiles(
        [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string dirName, 
        [System.Runtime.InteropServices.In] bool isProjectResume = false);
    
    /// <summary>
    /// All three logging settings go in one call and this interface declares no getter for them, so
    /// changing one means passing the wanted values of the other two as well.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(21)]
    void SetLoggingOptions([System.Runtime.InteropServices.In] _LogLevelOption iLoggingLevel, [System.Runtime.InteropServices.In] _LogModeOption iLoggingMode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string iLoggingDir);
    
    /// <summary>
    /// Typed with the base namespace's IAssemblyDisplayMeshModProvider, so the object set here is
    /// marshalled as that interface and must support it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(22)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }
    
    /// <summary>
    /// Same typed interface marshalling as DisplayMeshModProvider, here for
    /// IMeshMessageTranslationService.
    /// </summary>
    [System.Runtime.InteropServices.DispId(23)]
    IMeshMessageTranslationService TranslationService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(23)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        set;
    }
    
    /// <summary>
    /// Another opaque IUnknown property; the runtime does not check what kind of object is stored.
    /// </summary>
    [System.Runtime.InteropServices.DispId(24)]
    object HydraRegionMeshConfig
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        get;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(24)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        set;
    }
    
    /// <summary>
    /// Unlike the MeshingProgress property, this sets progress as an IAnsProgress together with a
    /// translator passed as bare IUnknown, both in one call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(42)]
    void SetProgress([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piTranslator);
    
    /// <summary>
    /// Takes the collection of active reference ids. ExecutePostMeshEdits has no parameters, so the
    /// ids it works on must already be in place, which is why a caller passes them in this call
    /// before executing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(49)]
    void InitializePostMeshEdits([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iActiveRefIdList);
    
    /// <summary>
    /// Returns a collection of uint ids as a typed IAnsUINTColl interface; a failing HRESULT throws
    /// instead of returning.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(50)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl ExecutePostMeshEdits();
    
    /// <summary>
    /// Same split as the post-mesh edit pair: the input value goes in here and ExecuteNodeMorph,
    /// taking no arguments, returns the output value.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(51)]
    void InitializeNodeMorph([System.Runtime.InteropServices.In] PrimeNodeMorphInput nodeMorphInput);
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(52)]
    PrimeNodeMorphOutput ExecuteNodeMorph();
    
    /// <summary>
    /// This and the pull-feature queries below key on a uint feature id; the managed side passes
    /// zero or unknown ids through unchecked, and a failing HRESULT from the native call surfaces
    /// as a COMException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(53)]
    uint GetPartManagerPartId([System.Runtime.InteropServices.In] uint pullFeatureId);
    
    /// <summary>
    /// Low and high faces come back as separate collections from separate calls, each taking the
    /// same feature id.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(54)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPullFeatureLowFaces([System.Runtime.InteropServices.In] uint pullFeatureId);
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(55)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPullFeatureHighFaces([System.Runtime.InteropServices.In] uint pullFeatureId);
    
    /// <summary>
    /// Unlike GetPartManagerPartId, which returns a single uint, this returns a collection of body
    /// ids for the feature.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(56)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetPartManagerBodyIds([System.Runtime.InteropServices.In] uint pullFeatureId);
    
    /// <summary>
    /// Takes a pull body id alongside the feature id and returns a single uint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(57)]
    uint GetPullFeatureProfileBodyId([System.Runtime.InteropServices.In] uint pullFeatureId, [System.Runtime.InteropServices.In] uint pullPmPullBodyId);
}
