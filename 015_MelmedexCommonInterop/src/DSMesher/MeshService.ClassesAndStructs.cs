/*
 * Declares the managed side of a COM boundary. The structs fix their native layout through field
 * order and inline array sizes. The two COM-imported classes have only extern members with
 * InternalCall, so the runtime forwards each call to the COM object it activates from the class
 * GUID. Callers pass COM objects as IUnknown or interface pointers, raw native buffers as nint,
 * and managed arrays as a ref to their first element. Results come back through out and ref ints
 * and doubles. No state is kept in managed code; whatever these calls share lives inside the
 * activated COM object.
 */
namespace Melmedex.Common.Interop.DSMesher
{
	using System;
    using System.ComponentModel;
    using System.Resources;
	using Melmedex.Common;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// The four int fields have no StructLayout attribute, but a C# struct defaults to sequential
	/// layout. It therefore marshals as 16 bytes in declaration order, and reordering or retyping a
	/// field changes what the native side reads.
	/// </summary>
	public struct _sBodyInfo
	{
		public int iRefId;
		public int iPhase;
		public int iPartId;
		public int iSuppressed;
	};

	/// <summary>
	/// Under default sequential layout the embedded coordinate system is 8-byte aligned because it
	/// holds doubles, so it starts at offset 8. That leaves 4 padding bytes after ulTopoId, and the
	/// native size is 8 + 128 = 136 bytes.
	/// </summary>
	public struct _crossSectionOrientationData
	{
		 public uint ulTopoId;
		 public _sMesherCoordinateSystem sCoordSystem;
	};

	#region Structure: _sMesherCoordinateSystem
	/// <summary>
	/// Native size traced from the fields: 9 + 3 inline doubles end at 96, the two doubles at 112,
	/// iType at 116, the two inline ints at 124 and iCoordSystemId at 128. Every field already
	/// falls on its alignment, so the struct is 128 bytes with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct _sMesherCoordinateSystem
	{
		/// <summary>
		/// ByValArray embeds the elements directly in the struct instead of storing a pointer.
		/// Allocate the managed array with the SizeConst length (9 here) before marshaling, because
		/// a default-constructed struct leaves this field null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=9)]
		public double[] dTransMatrix;
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=3)]
		public double[] dOrigin;
		public double dParam1;
		public double dParam2;
		public int iType;
		/// <summary>
		/// Two ints embedded inline, at offsets 116 to 123 of the native layout.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray,SizeConst=2)]
		public int[] iSingularity;
		public int iCoordSystemId;
	};
	#endregion

	/// <summary>
	/// Because of ComImport with this GUID, `new _MeshServiceClass()` makes the runtime activate
	/// the registered COM class instead of running managed construction code. If the class is not
	/// registered, activation fails with a COMException. ClassInterfaceType.None exposes no extra
	/// class interface.
	/// </summary>
	[ComImport()]
	[Guid("87d2d23a-2524-49ac-87a2-f9b05a185b3e")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MeshServiceClass : IMeshService, IMeshAdaptivityService, IMeshConnectionService, IMBEProviderService, Melmedex.Common.Interop.IProcessStoppable.IProcessStoppable, ICrossFieldService, IKBMeshService, IQMorphService 
	{
		#region _MeshServiceClass Members
		/// <summary>
		/// Every parameter carries In, so no argument is copied back to the caller. pVarPairs is a
		/// ref string marshaled as a BSTR; with In only, a change made on the native side never
		/// reaches the managed string. piBodies may be omitted, and its default null arrives as a
		/// null interface pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void initialize([In, MarshalAs (UnmanagedType.IUnknown)] object progressIndicator,
			[In, MarshalAs (UnmanagedType.IUnknown)] object brep,
			[In]  int forMesh,
			[In]  int nVarPairs,
			[In, MarshalAs (UnmanagedType.BStr)] ref string pVarPairs,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piSecurityHost,
			[In, MarshalAs (UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piBodies = null);

		/// <summary>
		/// Only calls through the class or through interfaces whose terminate is implemented
		/// implicitly reach this method. A call through an IKBMeshService reference goes to the
		/// explicit implementation further down.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void terminate();

		/// <summary>
		/// With out, statusKey need not be assigned before the call. An int is blittable, so the
		/// native side writes straight into the caller's variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void defeatureBRep([In]  ref MeshInputs pInputs,
			out int statusKey,
			[In, MarshalAs (UnmanagedType.IUnknown)] object defeaturedStuff);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setDefeatureOnOff([In]  int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void findWhatWasDefeatured([MarshalAs (UnmanagedType.IUnknown)] object iDefeaturedStuff);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getSweepableBodiesOnBRep([In, MarshalAs (UnmanagedType.IUnknown)] object ISweepableStuff,
			out int iStatusKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getMappableFacesOnBRep([In, MarshalAs (UnmanagedType.IUnknown)] object ISweepableStuff,
			out int iStatusKey);

		/// <summary>
		/// The status here is a ref int, unlike the out int of getSweepableBodiesOnBRep. C#
		/// therefore requires iStatusKey to be assigned before the call, and the native side can
		/// read that value as well as overwrite it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getSweepableBodiesOnBRep2(int iPartId,
			[MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[MarshalAs (UnmanagedType.IUnknown)] object ISweepableStuff,
			ref int iStatusKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getMappableFacesOnBRep2(int iPartid,
			[MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[MarshalAs (UnmanagedType.IUnknown)] object IMappableStuff,
			ref int iStatusKey);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();

		/// <summary>
		/// Write-only: only a setter exists, so the current mode cannot be read back through this
		/// class.
		/// </summary>
		public virtual extern MeshingDriverMode MeshingMode { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// psMeshOutput is a raw pointer passed by value, and Out cannot hand a new address back.
		/// The caller supplies the memory, and output arrives only through what it points to.
		/// EditorBrowsable Never hides the member from IntelliSense but does not prevent calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void MeshBRep([In, MarshalAs (UnmanagedType.IUnknown)] object piSeededMesh,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piResultantMesh,
			[In]  ref MeshInputs pInputs,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[In]  int iPartId,
			[In]  int iElementShapeToUse,
			[Out]  nint psMeshOutput,
			out int statusKey);

		/// <summary>
		/// RefineMesh and refineMesh further down are distinct methods because C# is
		/// case-sensitive. This one takes mesh objects, controls and a depth; the other also takes
		/// four element and node lists.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RefineMesh([In, MarshalAs (UnmanagedType.IUnknown)] object piOriginalMesh,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piRefinedMesh,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[In]  int iPartId,
			out int piStatusKey,
			[In]  int iRefineDepth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void MeshFracture([In, MarshalAs (UnmanagedType.IUnknown)] object piAssemblyMesh,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piPartMgr,
			[In]  int iPartId,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[In]  uint iProcessId,
			[Out]  nint iCoordList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Dummy([In, MarshalAs (UnmanagedType.IUnknown)] object piMeshUnk);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreviewSheetSmallHoleRemoval([In]  double dRad,
			[In, MarshalAs (UnmanagedType.IUnknown)] object pEdgeList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getDSMesherSweptInfo([In]  int iPartId,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshControls,
			[In]  int option,
			[In, MarshalAs (UnmanagedType.IUnknown)] object pSweepInfoContainer,
			out int piStatus);

		/// <summary>
		/// Each list is a ref int to a blittable value, which is pinned and passed as a pointer.
		/// Passing ref array[0] therefore exposes the array's contiguous storage. No length
		/// accompanies any of the four lists.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void refineMesh([In, MarshalAs (UnmanagedType.IUnknown)] object iOriginalMesh,
			[In]  ref int pElementRefinementList,
			[In]  ref int pNodeRefinementList,
			[In]  ref int pElementExclusionList,
			[In]  ref int pNodeExclusionList,
			[In, MarshalAs (UnmanagedType.IUnknown)] object iRefinedMesh,
			out int statusKey,
			[In]  int iRefineDepth);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExecuteMeshConnections([In, MarshalAs (UnmanagedType.IUnknown)] object piMeshInputService,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshOutputService);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExecuteMeshMatching([In, MarshalAs (UnmanagedType.IUnknown)] object piMeshInputService,
			[In, MarshalAs (UnmanagedType.IUnknown)] object piMeshOutputService);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void construct([MarshalAs (UnmanagedType.IUnknown)] object imesh,
			[MarshalAs (UnmanagedType.IUnknown)] object brep);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void destruct();

		/// <summary>
		/// The answer comes back in isOk; as a ref parameter it must be assigned before the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void okToStart(ref int isOk);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getFaceArea(uint faceTopoid,
			ref double area);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getEdgeLength(uint edgeTopoid,
			ref double length);

		/// <summary>
		/// DSMeshSheetLocations is an enum and is marshaled as its underlying integer; nodeIndex
		/// and retFlag are ref ints written in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getNodeForVertex(uint vtxTopoid,
			ref int nodeIndex,
			DSMeshSheetLocations location,
			ref int retFlag);

		/// <summary>
		/// The caller supplies nodeIndices as a native pointer passed by value, and numNodes
		/// travels by ref. The same pointer-plus-count shape repeats in the edge, MBE, face and
		/// volume node getters below.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getCornerNodesForEdge(uint edgeTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getMidsideNodesForEdge(uint edgeTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getAllNodesForEdge(uint edgeTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getNumMBE1sForEdge(uint edgeTopoid,
			ref int num);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getAverageMBE1LengthForEdge(uint edgeTopoid,
			ref double avg);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getAllNodesForMBE1(uint edgeTopoid,
			int mbe1Index,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getCornerNodesForFace(uint faceTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getMidsideNodesForFace(uint faceTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getAllNodesForFace(uint faceTopoid,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations loc,
			ref int retFlag);

		/// <summary>
		/// double is blittable, so the array is pinned and passed as a pointer to its first
		/// element. Values the native side writes land directly in the caller's array. SizeConst
		/// declares six elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getBoundingBoxForFace(uint faceTopoid,
			[MarshalAs (UnmanagedType.LPArray, SizeConst=6)] double[] box,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getNumMBE2sForFace(uint faceTopoid,
			ref int num);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getAllNodesForMBE2(uint faceTopoid,
			int mbe2Index,
			nint nodeIndices,
			ref int numNodes,
			DSMeshSheetLocations location,
			ref int retFlag);

		/// <summary>
		/// A ref object marshaled as Interface carries an interface pointer in both directions. The
		/// native side can replace triPoints, and the caller sees whatever reference comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getTrianglesForMBE2(uint faceTopoid,
			int mbe2Index,
			[MarshalAs (UnmanagedType.Interface)] ref object triPoints,
			ref int numTris,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getCornerPointsForFace(uint faceTopoid,
			[MarshalAs (UnmanagedType.Interface)] ref object pointList,
			ref int numPoints,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getMidsidePointsForFace(uint faceTopoid,
			[MarshalAs (UnmanagedType.Interface)] ref object pointList,
			ref int numPoints,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getAllPointsForFace(uint faceTopoid,
			[MarshalAs (UnmanagedType.Interface)] ref object pointList,
			ref int numPoints,
			DSMeshSheetLocations location,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getSurfaceForFace(uint faceTopoid,
			[MarshalAs (UnmanagedType.Interface)] ref object surface);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getExteriorElemAndFaceIds(nint exteriorElemAndFaceIds,
			ref int numIds,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getElemAndFaceIdsForFace(uint faceTopoid,
			nint ElemAndFaceIds,
			ref int numIds,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getElemAndFaceIdsTouchingTopoid(uint faceTopoid,
			nint ElemIds,
			nint FaceIds,
			ref int numIds,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void freeNodeList(nint nodeIndices);

		/// <summary>
		/// Takes pointList by ref as an interface pointer, in the same form as the ref object
		/// parameters of the point getters above, so a list obtained from them can be passed
		/// straight back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void freePointList([MarshalAs (UnmanagedType.Interface)]
			ref object pointList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void freeCharList(nint faceIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void isTopoIdDefeatured(uint topoid,
			ref int isDefeatured);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setLinearFlag(int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getAllNodesForVolume(uint volumeTopoId,
			nint nodeIndices,
			ref int numNodes,
			ref int retFlag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopProcess();

		/// <summary>
		/// pdNodes and piFaces are refs to blittable values passed as pointers, so passing ref
		/// array[0] exposes each array's storage. numNodes and numFaces travel as separate counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize(int numNodes,
			ref double pdNodes,
			int numFaces,
			ref uint piFaces);

		/// <summary>
		/// Execute is overloaded with the parameterless Execute further down, and the compiler
		/// chooses between them by argument list.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute(ref CROSSFIELDRETURN_TYPE _value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetCrossField(ref int piNumberNodes,
			nint crosses);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetConstraintTypes(ref int numNodes,
			ref int numConstraints,
			nint piConstraintTypes);

		/// <summary>
		/// xyz is a single double passed by reference as a pointer. CFx, CFy and CFz are three
		/// separate raw pointers supplied by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetCFatXYZ(ref double xyz,
			nint CFx,
			nint CFy,
			nint CFz);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void GetSingularities(ref int piNumberSingularities,
			nint piSingularitiesIndices,
			nint piSingularitiyTypes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDirichletEnergy(ref double pdDirichletEnergy);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetStatusKey(ref int piStatusKey);

		/// <summary>
		/// Takes the same MeshingDriverMode type as the write-only MeshingMode property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshingDriverMode(MeshingDriverMode eDrvMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshInputs(ref MeshInputs pInputs);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshControls([MarshalAs (UnmanagedType.IUnknown)] object piMeshControls);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPartId(int iPartId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPartMgr([MarshalAs (UnmanagedType.IUnknown)] object piPartMgr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshSubRegionIOList([MarshalAs (UnmanagedType.IUnknown)] object piMeshSubRegionIOList);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void SetMesherOutput(nint psMesherOutput);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetInputACMOMesh([MarshalAs (UnmanagedType.IUnknown)] object piInputACMOMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetInputHydraMesh([MarshalAs (UnmanagedType.IUnknown)] object piInputRegMeshConfig);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetOutputACMOMesh([MarshalAs (UnmanagedType.IUnknown)] object piOutputACMOMesh);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshInputService([MarshalAs (UnmanagedType.IUnknown)] object piMeshInputService);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetMeshOutputService([MarshalAs (UnmanagedType.IUnknown)] object piMeshOutputService);

		/// <summary>
		/// eOperation is a plain int, so no enum type or range is checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)] 
		public virtual extern void ExecuteKBBMesher(int eOperation); 
		/// <summary>
		/// Explicit interface implementation: it is reachable only through a reference typed as
		/// IKBMeshService, so calling terminate() on the class itself runs the public terminate
		/// above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)] 
		extern void IKBMeshService.terminate(); 

		/// <summary>
		/// pdNodes, piIdsNodes, piFaces and pdField are refs to blittable values passed as
		/// pointers, so each can expose an array through ref array[0]. Only numNodes and numFaces
		/// are given as counts.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeTriangleMesh(int numNodes,
			ref double pdNodes,
			ref int piIdsNodes,
			int numFaces,
			ref uint piFaces,
			ref double pdField,
			DIRECTIONFIELD_TYPE iDirectionFieldType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute();

		/// <summary>
		/// The three counts come back through ref ints, while nodes, node ids and faces go through
		/// raw pointers the caller provides.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void getQuadMesh(ref int numNodes,
			nint pdNodes,
			nint piIdsNodes,
			ref int numTriangles,
			ref int numQuads,
			nint piFaces);



		#endregion
	}

	/// <summary>
	/// A second COM-imported class with its own GUID that implements one interface. Each property
	/// has only a setter, so the values it is given cannot be read back through this class.
	/// </summary>
	[ComImport()]
	[Guid("a5573f72-8f3a-4382-ba4c-75944383dd5e")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _OutProcClientClass : Melmedex.Common.Interop.WBOutProcMesh.IOutProcMesh 
	{
		#region _OutProcClientClass Members
		public virtual extern object SecurityHost { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs (UnmanagedType.IUnknown)] set; }

		/// <summary>
		/// Passes one double in by value; the method returns nothing directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Execute([In]  double dSimplexKwoChSwTrMoTolerance);

		public virtual extern object Progress { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs (UnmanagedType.IUnknown)] set; }

		/// <summary>
		/// Set-only string marshaled as a BSTR.
		/// </summary>
		public virtual extern string TempFileName { [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs (UnmanagedType.BStr)] set; }

		public virtual extern int ParentProcessId { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		#endregion
	}
}//namespace Melmedex.Common.Interop.DSMesher
