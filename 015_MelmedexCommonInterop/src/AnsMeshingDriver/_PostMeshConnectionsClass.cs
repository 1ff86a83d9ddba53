using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// COM coclass wrapper: ComImport with no bodies means every member is an extern call
	/// dispatched to the native object, so the class cannot hold managed state and instances come
	/// from the runtime's COM activation of the Guid.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), Guid("60e28108-0baa-49b8-a764-eac627edd60e"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _PostMeshConnectionsClass : IPostMeshConnections, global::Melmedex.Common.Interop.MelvirenMeshingDriver.IMelvirenMeshingDriver
	{
		/// <summary>
		/// DispIds 1 to 24 follow the shared driver interface layout and 42 onward belong to the
		/// connection interface; the numbers must match the native type library, so never renumber
		/// or reuse them.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int ReturnCode();
		/// <summary>
		/// The default argument only applies to callers compiled against this signature; late-bound
		/// callers must supply updateType themselves.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		public virtual extern bool Refresh([In] UpdateStateType updateType = UpdateStateType.DirtyAndSuppressionState);
		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetWBConfigManager([In][MarshalAs(UnmanagedType.IUnknown)] object piConfigMgr, [In] uint iConfigId);
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetWBConfigManager();
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPmPartManager([In][MarshalAs(UnmanagedType.IUnknown)] object piPartMgr, [In] uint iAsmId);
		[DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetPmPartManager();

		[DispId(8)]
		public virtual extern IMeshingProgress MeshingProgress
		{
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(8), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Send the state object for the master assembly
		/// </summary>
		[DispId(9)]
		public virtual extern object AssemblyMesh
		{
			[DispId(9), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(9), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Provide API for generating meshing message object for
		/// logging error messages to status bar
		/// </summary>
		[DispId(10)]
		public virtual extern _MeshingContext MeshingContext
		{
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10), MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		/// <summary>
		/// IAssemblyMeshingControls
		/// Returns list of controls as defined on the mesh (generator)
		/// This is used to read current control states, compute values
		/// as well as to pass "global" information to the controls such
		/// as feature size and curvature controls also need size mapped
		/// faces, sizing controls also need to know about mapped surface mesh
		/// etc.
		/// This is also used to edit control values, whether the particular
		/// control is included in dependency calculation.  (i.e. the states
		/// are always read off the mesh, but changes are also stored.)
		/// </summary>
		[DispId(11)]
		public virtual extern object MeshingControls
		{
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(11), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// IAssemblyMeshingState
		/// Returns read only information about processes (eg. Meshing Mode,
		/// whether this particular mesh is 3D, a shell mesh, or a wrapper mesh),
		/// initial spacing based on the part size, and other information
		/// for directing how the mesh should be generated.
		/// </summary>
		[DispId(12)]
		public virtual extern object MeshingState
		{
			[DispId(12), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(12), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(13)]
		public virtual extern object ReferenceManager
		{
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(13), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(14)]
		public virtual extern object SystemVariables
		{
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(14), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(15)]
		public virtual extern string ProjectDirectory
		{
			[DispId(15), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(15), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(16)]
		public virtual extern string ProjectName
		{
			[DispId(16), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(16), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(17)]
		public virtual extern int MeshingDriverMode
		{
			[DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(17), MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		/// <summary>
		/// isProjectSave defaults to false, so a plain call writes the input files for a working
		/// run rather than as part of saving the project.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
		public virtual extern void WriteDriverInputFiles([In][MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectSave = false
		                                                 );

		/// <summary>
		/// isProjectResume defaults to false; pass true only when reading the files back while
		/// resuming a saved project.
		/// </summary>
		[DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ReadDriverInputFiles([In][MarshalAs(UnmanagedType.BStr)] string dirName, [In] bool isProjectResume = false
		                                                );



		/// <summary>
		/// Set general Logging options for Meshing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
		public virtual extern void SetLoggingOptions([In] _LogLevelOption iLoggingLevel, [In] _LogModeOption iLoggingMode, [In][MarshalAs(UnmanagedType.BStr)] string iLoggingDir);

		/// <summary>
		/// Mesh Mod provider service for live creation and display of mesh
		/// modifier on part displays while meshing is in progress
		/// </summary>
		[DispId(22)]
		public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.IAssemblyDisplayMeshModProvider DisplayMeshModProvider
		{
			[DispId(22), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(22), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(23)]
		public virtual extern IMeshMessageTranslationService TranslationService
		{
			[DispId(23), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(23), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(24)]
		public virtual extern object HydraRegionMeshConfig
		{
			[DispId(24), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[DispId(24), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		/// <summary>
		/// Call this before ExecutePostMeshConnections; the collection names which merge references
		/// are active for the run, so it fixes the scope of the joining.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(42)]
		public virtual extern void InitializePostMeshConnections([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl iActiveMergeRefIdList);

		/// <summary>
		/// Runs the joining set up by InitializePostMeshConnections; the merged node and matched
		/// pair counts are read afterwards through DispIds 51 and 52.
		/// </summary>
		[DispId(43), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExecutePostMeshConnections();

		/// <summary>
		/// isAvailable is passed by reference so the native side can write the result back; callers
		/// must pass a variable, and its value on entry is overwritten only by what the component
		/// reports.
		/// </summary>
		[DispId(44), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CheckMasterAssemblyBaseMesh([In][Out] ref bool isAvailable);

		/// <summary>
		/// Steps back one connected mesh, while the next member goes all the way back to the base
		/// mesh; keep the two distinct when wiring undo actions.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(45)]
		public virtual extern void RevertToPreviousConnectedMesh();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(46)]
		public virtual extern void RevertConnectedMeshToBaseMesh();

		/// <summary>
		/// Removes the stored base mesh files, after which CheckMasterAssemblyBaseMesh should be
		/// asked again before reverting to the base mesh.
		/// </summary>
		[DispId(47), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearBaseMeshFiles();

		/// <summary>
		/// Returns Proximity Detection interface implementation
		/// </summary>
		[DispId(48)]
		public virtual extern Melmedex.Common.Interop.ProximityDetection.IProximityDetection ProximityDetection
		{
			[DispId(48), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(48), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(49)]
		public virtual extern MeshConnectionType MeshConnectionAlgorithm
		{
			[DispId(49), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(49), MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		/// <summary>
		/// Unsigned key marshalled as a plain integer; it selects the connection group that
		/// MeshConnectionAlgorithm applies to.
		/// </summary>
		[DispId(50)]
		public virtual extern uint MeshConnectionGroupKey
		{
			[DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(50), MethodImpl(MethodImplOptions.InternalCall)][param: In]
			set;
		}

		/// <summary>
		/// Count of nodes merged by the last execution; unsigned, so a run that merges nothing
		/// yields zero rather than a negative value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(51)]
		public virtual extern uint GetNumberOfNodesMerged();

		/// <summary>
		/// Count of node pairs matched; matched pairs and merged nodes are reported separately, so
		/// the two numbers need not agree.
		/// </summary>
		[DispId(52), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint GetNumberOfNodePairMatched();
	}
}
