/*
 * Declares managed wrappers for two COM classes so that .NET code can create them and call them
 * through ordinary members. Each class carries ComImport and a fixed Guid, so constructing one
 * with new asks COM to create that class, and each extern member is a stub that the runtime
 * forwards to the matching member of the interfaces the class lists. The first class takes node
 * and element changes as counted integer and double arrays. The second takes managers, controls,
 * id collections, paths and numbers through properties and methods. Neither class declares a
 * field, so all state is held by the COM objects.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    /// <summary>
    /// COM class implementing i/f: IPartDisplayMeshModProvider
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.Guid("E5CACBC8-DE92-4034-AD80-BB85FEBE347B")]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.ComImport]
    public class _PartDisplayMeshModProviderClass : global::Melmedex.Common.Interop.AnsMeshingDriver.IPartDisplayMeshModProvider
    {
        /// <summary>
        /// Has no managed body: InternalCall on a ComImport class makes the runtime forward the
        /// call to the COM object's IPartDisplayMeshModProvider implementation, and a failing
        /// HRESULT from it comes back as a managed exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Reset();
        /// <summary>
        /// The MessageSeverity argument is an enum, so it crosses to native code as its underlying
        /// integer value; any integer cast to that enum is passed on without a check here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Finish(global::Melmedex.Common.Interop.AnsMeshingDriver.MessageSeverity iMsgState);
        /// <summary>
        /// The callee receives nodeIds only as a pointer to its first element, and SizeParamIndex =
        /// 0 names numNodeIds as its length, so numNodeIds must not exceed nodeIds.Length; for
        /// example, numNodeIds 5 needs an array of at least five ids.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNodeIdsDeleted([global::System.Runtime.InteropServices.In] int numNodeIds, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 0)] int[] nodeIds);
        /// <summary>
        /// Both arrays use SizeParamIndex = 0, so numElementIds is the length of elementIds and of
        /// refIds alike; with numElementIds 3, both arrays must hold at least three entries, and
        /// refIds holds unsigned 32-bit values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetElementIdsDeleted([global::System.Runtime.InteropServices.In] int numElementIds, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 0)] int[] elementIds, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] refIds);
        /// <summary>
        /// There are two separate counts: numNodeIds (parameter 0) sizes nodeIds, and
        /// sizeOfCoordsArray (parameter 2) sizes nodeCoords as a total number of doubles, not a
        /// number of nodes, so the two must not be swapped. How coordinates are grouped per node is
        /// not fixed by this signature.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetNodeIdsCreated([global::System.Runtime.InteropServices.In] int numNodeIds, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 0)] int[] nodeIds, [global::System.Runtime.InteropServices.In] int sizeOfCoordsArray, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 2)] double[] nodeCoords);
        /// <summary>
        /// Describes a single element per call: SizeParamIndex = 2 counts parameters from zero
        /// (elementId 0, elementType 1, numNodes 2), so nodeIds is read with numNodes entries; a
        /// four-node element passes numNodes 4 and an array of at least four ids, and elementType
        /// crosses as its integer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetElementConnectivity([global::System.Runtime.InteropServices.In] int elementId, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.VelmeLia._eElementType elementType, [global::System.Runtime.InteropServices.In] int numNodes, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeParamIndex = 2)] int[] nodeIds, [global::System.Runtime.InteropServices.In] uint refId);
    }

    /// <summary>
    /// COM class implementing i/f: IPinchCreationDriver
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.Guid("F8F2A0AE-631D-4365-9726-69B0C0771626")]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.ComImport]
    public class _PinchCreationDriverClass : global::Melmedex.Common.Interop.AnsMeshingDriver.IPinchCreationDriver, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
    {
        /// <summary>
        /// DispId numbers let late-bound IDispatch callers find members by number, so they have to
        /// agree with the COM type library; renumbering one breaks such callers even if early-bound
        /// calls keep working.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// The int is the COM method's output value and is separate from the HRESULT: because
        /// PreserveSig is not set, a failing HRESULT raises an exception before any value is
        /// returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int ReturnCode();
        /// <summary>
        /// The default for updateType is a C# optional parameter, so its value is compiled into
        /// each calling site rather than supplied by the COM object; the bool result uses COM's
        /// default VARIANT_BOOL marshaling.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Refresh([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.AnsMeshingDriver.UpdateStateType updateType = global::Melmedex.Common.Interop.AnsMeshingDriver.UpdateStateType.DirtyAndSuppressionState);
        /// <summary>
        /// piConfigMgr is marshaled as a bare IUnknown pointer, so any COM object or wrapper can be
        /// passed and the callee must query it for whatever interface it needs; iConfigId travels
        /// as an unsigned 32-bit integer alongside it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetWBConfigManager([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piConfigMgr, [global::System.Runtime.InteropServices.In] uint iConfigId);
        /// <summary>
        /// The returned IUnknown arrives as a plain object: a runtime-callable wrapper, or the
        /// managed object itself if it was one. The caller has to cast it to an interface, and that
        /// cast runs QueryInterface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetWBConfigManager();
        /// <summary>
        /// Same marshaling as SetWBConfigManager: the manager goes over as IUnknown and iAsmId as
        /// an unsigned 32-bit integer, both in a single call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetPmPartManager([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piPartMgr, [global::System.Runtime.InteropServices.In] uint iAsmId);
        /// <summary>
        /// Returns an untyped object marshaled from IUnknown, so no interface is checked until the
        /// caller casts it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetPmPartManager();
        /// <summary>
        /// The property is typed by interface and marshaled as Interface, so the setter hands over
        /// an IMeshingProgress pointer; a managed implementation passed here is exposed to COM
        /// through a COM-callable wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        public virtual extern global::Melmedex.Common.Interop.AnsMeshingDriver.IMeshingProgress MeshingProgress
        {
            // Marshaling is declared per accessor because get and set are separate COM methods;
            // the return attribute applies to the getter only.
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The param attributes describe the value argument of the setter and must stay on this
            // accessor to affect it.
            [global::System.Runtime.InteropServices.DispId(8)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Exposed as object and marshaled as IUnknown in both directions, so the type of mesh
        /// object stored is not checked on the managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        public virtual extern object AssemblyMesh
        {
            [global::System.Runtime.InteropServices.DispId(9)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(9)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Unlike its neighbours, this property carries no MarshalAs, so the default marshaling for
        /// the declared _MeshingContext type applies to both accessors.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern global::Melmedex.Common.Interop.AnsMeshingDriver._MeshingContext MeshingContext
        {
            [global::System.Runtime.InteropServices.DispId(10)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(10)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Marshaled as IUnknown, like AssemblyMesh; the getter returns an untyped object that
        /// callers must cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern object MeshingControls
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(11)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Another untyped IUnknown property; the value set here is handed over without a
        /// managed-side type check.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern object MeshingState
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(12)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Marshaled as IUnknown in both directions; any interface the value needs is found by
        /// QueryInterface on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern object ReferenceManager
        {
            [global::System.Runtime.InteropServices.DispId(13)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(13)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Also IUnknown-marshaled, so any COM-compatible object can be assigned through the
        /// setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern object SystemVariables
        {
            [global::System.Runtime.InteropServices.DispId(14)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(14)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Strings cross as BSTR: the setter builds a temporary BSTR that the marshaler frees after
        /// the call, and the getter's BSTR is copied into a managed string and then freed, so no
        /// native memory is left for the caller to release.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern string ProjectDirectory
        {
            // The BStr return attribute makes the marshaler own and free the native string after
            // copying it.
            [global::System.Runtime.InteropServices.DispId(15)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(15)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Follows the same BSTR rules as ProjectDirectory; a null managed string crosses as a null
        /// BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern string ProjectName
        {
            [global::System.Runtime.InteropServices.DispId(16)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(16)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Typed as a plain int rather than an enum, so any value passes through the wrapper; which
        /// values the COM object accepts is not constrained here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern int MeshingDriverMode
        {
            [global::System.Runtime.InteropServices.DispId(17)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(17)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// dirName is marshaled as BSTR, and isProjectSave defaults to false at each calling site
        /// through C#'s optional parameter; the bool crosses as VARIANT_BOOL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void WriteDriverInputFiles([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string dirName, [global::System.Runtime.InteropServices.In] bool isProjectSave = false);
        /// <summary>
        /// Mirrors WriteDriverInputFiles: a BSTR directory and an optional flag whose false default
        /// is compiled into the caller.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ReadDriverInputFiles([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string dirName, [global::System.Runtime.InteropServices.In] bool isProjectResume = false);
        /// <summary>
        /// Both logging options are enums passed as integers, and the directory is a BSTR; all
        /// three reach the COM object together in one call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetLoggingOptions([global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.AnsMeshingDriver._LogLevelOption iLoggingLevel, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.AnsMeshingDriver._LogModeOption iLoggingMode, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string iLoggingDir);
        /// <summary>
        /// Typed as IAssemblyDisplayMeshModProvider, while _PartDisplayMeshModProviderClass
        /// declares only IPartDisplayMeshModProvider, so assigning one of those needs a cast that
        /// runs QueryInterface and fails if the object lacks this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(22)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Marshaled as Interface, so the setter passes an IMeshMessageTranslationService pointer,
        /// and a managed implementation is wrapped for COM.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        public virtual extern global::Melmedex.Common.Interop.AnsMeshingDriver.IMeshMessageTranslationService TranslationService
        {
            [global::System.Runtime.InteropServices.DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(23)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Untyped and IUnknown-marshaled like the other configuration objects; callers cast the
        /// getter's result themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        public virtual extern object HydraRegionMeshConfig
        {
            [global::System.Runtime.InteropServices.DispId(24)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(24)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            set;
        }
        /// <summary>
        /// Dispatch ids jump from 24 here to 42; they come from the type library, so the numbering
        /// must be kept as is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(42)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Run();
        /// <summary>
        /// Uses IDispatch rather than IUnknown marshaling, so the object set here must expose
        /// IDispatch or the marshaling fails; the getter likewise returns a dispatch-capable
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(43)]
        public virtual extern object PartManagerAssembly
        {
            [global::System.Runtime.InteropServices.DispId(43)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(43)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Uses IDispatch marshaling, so it has the same IDispatch requirement as
        /// PartManagerAssembly.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(44)]
        public virtual extern object LocalControls
        {
            [global::System.Runtime.InteropServices.DispId(44)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(44)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// A double passed by value in both directions; no range is enforced by the wrapper, so any
        /// double, NaN included, reaches the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(45)]
        public virtual extern double Tolerance
        {
            [global::System.Runtime.InteropServices.DispId(45)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(45)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }
        /// <summary>
        /// Also IDispatch-marshaled; a value without IDispatch support cannot be set.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(46)]
        public virtual extern object ManualControls
        {
            [global::System.Runtime.InteropServices.DispId(46)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispId(46)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        /// <summary>
        /// Typed by the IAnsUINTColl interface from AnsCoreObjects, marshaled as Interface in both
        /// accessors, so the setter hands over an interface pointer to a collection of unsigned
        /// ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(47)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl BodyIds
        {
            [global::System.Runtime.InteropServices.DispId(47)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(47)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Same Interface marshaling as BodyIds, but with the IAnsDoubleColl collection type, which
        /// holds doubles rather than unsigned ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(48)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl BodyThkns
        {
            [global::System.Runtime.InteropServices.DispId(48)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(48)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Uses the same IAnsUINTColl type and Interface marshaling as BodyIds, carrying unsigned
        /// ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(49)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SuppressedParts
        {
            [global::System.Runtime.InteropServices.DispId(49)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(49)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
        /// <summary>
        /// Another IAnsUINTColl property marshaled as Interface; it is kept apart from
        /// SuppressedParts by its own dispatch id, 50.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(50)]
        public virtual extern global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SuppressedBodies
        {
            [global::System.Runtime.InteropServices.DispId(50)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(50)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }
    }
}
