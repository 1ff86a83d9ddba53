/*
 * Declares a COM-imported class whose members have no managed bodies: each extern InternalCall
 * method or property accessor is forwarded by the runtime to the native object created for the
 * class Guid, so all of the work happens in native code. The class implements IFEASelectionToolItf
 * and IDSMeshTools, so one native instance serves calls made through either interface. Data
 * crosses the boundary only as the marshaling attributes on each parameter allow: BSTR strings, a
 * fixed-size double array, structs returned through out parameters, and raw nint addresses that
 * the caller manages. A failing HRESULT from any call surfaces as an exception rather than as a
 * return code.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSMeshTools;

namespace Melmedex.Common.Interop.WBPostTools;

/// <summary>
/// ComImport together with FCanCreate lets managed code construct this class with new; the runtime
/// then creates the COM object registered under the Guid below, and construction throws if no such
/// class is registered. ClassInterface None generates no extra class interface, so members are
/// reached through this class or the two implemented interfaces.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("9374927b-96ae-4849-8ec8-2a34a3715898")]
public class _FEASelectionToolItfClass : IFEASelectionToolItf, IDSMeshTools
{
	/// <summary>
	/// The marshaler converts the BSTR returned in bsTip to a managed string and releases the
	/// native buffer. accumulate and bRedraw are plain ints rather than bools. EditorBrowsable
	/// Never only hides the method from IntelliSense; it can still be called.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual extern void HitDetect([In] int x, [In] int y, [MarshalAs(UnmanagedType.BStr)] out string bsTip, [In] int accumulate, out int bRedraw);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	public virtual extern void Draw2D();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	public virtual extern void ClearTransientSet();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	public virtual extern void ClearSelection();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	public virtual extern void DrawTransientSet();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(8)]
	public virtual extern void DrawSelection();

	/// <summary>
	/// The count arrives through nSelected rather than a return value. A failing call throws, so
	/// nSelected is meaningful only after a normal return.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(9)]
	public virtual extern void Pick([In] int lFlags, out int nSelected);

	/// <summary>
	/// Each accessor repeats the property's DispId, so late-bound callers reach both get and set
	/// through a single dispatch id.
	/// </summary>
	[DispId(10)]
	public virtual extern int SelectionFilter
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		[param: In]
		set;
	}

	[DispId(11)]
	public virtual extern int NumTransientSelections
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		get;
	}

	[DispId(12)]
	public virtual extern int TransientSelection
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		[param: In]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(13)]
	public virtual extern void AddTransientToSelectionByIndex([In] int ival, [In] int doNotClear, out int isel);

	[DispId(14)]
	public virtual extern int NumEntitiesInSelection
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(15)]
	public virtual extern void GetInfoSelectedItemByIndex([In] int num, out int selFilter, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(16)]
	public virtual extern void Reset();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(17)]
	public virtual extern void HitDetectBox([In] int lFlags, [In] int x1, [In] int y1, [In] int x2, [In] int y2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(18)]
	public virtual extern void GetInfoTransientSelectionItemByIndex([In] int num, out int partNum, out int entityID, out int selFilter);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(19)]
	public virtual extern void AddEntityToSelection([In] int partNum, [In] int entityID, [In] int selFilter, [In] int checkDuplicate);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(20)]
	public virtual extern void RemoveEntityFromSelection([In] int selFilter, [In] int partNum, [In] int entityID);

	/// <summary>
	/// Unlike the void methods, this one exposes the COM return value directly as its int result,
	/// while count comes back through a separate out parameter.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(21)]
	public virtual extern int GetPartIDs([In] int sizeArr, out int count);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(22)]
	public virtual extern int NumAllEntities([In] int partID, [In] int sizeArr);

	/// <summary>
	/// On a COM interface, bool is marshaled as VARIANT_BOOL by default, so native code sees -1 for
	/// true and 0 for false. The same applies to every bool parameter and property in this class.
	/// </summary>
	[DispId(23)]
	public virtual extern bool UseMidNodes
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		[param: In]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(24)]
	public virtual extern bool IsExternalEntity([In] int entityFilter, [In] int part, [In] int entityID);

	/// <summary>
	/// bVal has no [In] attribute, but as a by-value parameter it still travels only into native
	/// code.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(25)]
	public virtual extern bool ActivatePart([In] int part, bool bVal);

	/// <summary>
	/// pos must be an array allocated by the caller. Because of SizeConst = 3, the marshaler copies
	/// three doubles back into it, so the array needs room for at least three elements.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(26)]
	public virtual extern void GetNodePosition([In] int part, [In] int inum, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] pos);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(27)]
	public virtual extern void GetEntityIDFromPartIndexAnsType([In] int selFilter, [In] int partID, [In] int AnsElemType, [In] int index, [In] int auxInfo, out int elemID);

	/// <summary>
	/// The marshaler allocates a BSTR for selName for the duration of the call and frees it
	/// afterwards. color is handed over unchanged as an unsigned 32-bit value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(28)]
	public virtual extern void SetCurrentSelection([In][MarshalAs(UnmanagedType.BStr)] string selName, [In] uint color);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(29)]
	public virtual extern void SelectPart([In] int partID, [In] int flags, [In] bool bClear);

	[DispId(30)]
	public virtual extern int DrawFlags
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[param: In]
		set;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(32)]
	public virtual extern void GetInfoItemByEntityID([In] int selFilter, [In] int partNum, [In] int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(33)]
	public virtual extern void AddExternalFaceToSelection([In] int partNum, [In] int elementType, [In] int elementIndex, [In] int faceID, [In] int checkDuplicate);

	/// <summary>
	/// EnableType is a COM property indexed by ansType. C# cannot declare a parameterized property
	/// that is not the default one, so its setter and getter appear as the separate methods
	/// set_EnableType and get_EnableType, both under DispId 34.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(34)]
	public virtual extern void set_EnableType([In] int ansType, [In] bool bEnabled);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(34)]
	public virtual extern bool get_EnableType([In] int ansType);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(35)]
	public virtual extern void EnableAllTypes([In] bool bEnabled);

	[DispId(36)]
	public virtual extern int NumNodesInSelection
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(37)]
	public virtual extern void ConvertPseudoToNode([In] int pNode, [In] int part, out int rNode);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(38)]
	public virtual extern void ConvertNodeToPseudoCollection([In] int iNode, [In] int part, out int count, [In] int size, out int pArr);

	/// <summary>
	/// pArray is passed by reference, so native code receives the address of that double. Passing
	/// the first element of a double array by ref therefore exposes the elements that follow it as
	/// well, and sizeArr is sent alongside.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(39)]
	public virtual extern void HitDetectGeneralShape([In] int lFlags, [In] SHAPESELECTIONTYPE type, [In] WBPTBoxTestFlag boxFlag, [In] int sizeArr, [In] ref double pArray);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(40)]
	public virtual extern void HitDetectPointGeneral([In] double x, [In] double y, [In] double z, out int bHit, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(41)]
	public virtual extern void HitDetectRay([In] int hitPrefs, [In] double xFrom, [In] double yFrom, [In] double zFrom, [In] double xTo, [In] double yTo, [In] double zTo, out int bHit, out int partNum, out int entityID, out int elemNum, out int faceNum, out MSPickDataT_ pickData, out double hitPnt);

	[DispId(42)]
	public virtual extern bool UseDeformations
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		[param: In]
		set;
	}

	[DispId(44)]
	public virtual extern bool EnableDrawing
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(44)]
		[param: In]
		set;
	}

	[DispId(45)]
	public virtual extern bool TestBothFaces
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		get;
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(45)]
		[param: In]
		set;
	}

	/// <summary>
	/// The nint parameters are raw addresses that pass through untouched. The caller allocates and
	/// frees those buffers and must keep them valid for the whole call. sizedata and
	/// countDistinctParts are ref, so their values flow both in and out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(46)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual extern void InfoAfterHitDetectPointGeneral([In][Out] ref int sizedata, [Out] nint pEIDArray, [Out] nint pPartsArray, [In][Out] ref int countDistinctParts);

	/// <summary>
	/// cntHit is sent in and may come back changed. pickData is a raw address supplied by the
	/// caller, and no marshaling is done on the memory it points to.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(47)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual extern void HitDetectSegment([In] double xFrom, [In] double yFrom, [In] double zFrom, [In] double xTo, [In] double yTo, [In] double zTo, [In][Out] ref int cntHit, [In][Out] nint pickData);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(48)]
	public virtual extern void SelectAll([In] MESHSELECTIONFILTER filter);

	[DispId(49)]
	public virtual extern bool IsNodeDragging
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
	/// Info follows the same indexed-property pattern as EnableType: get_Info and set_Info both use
	/// DispId 50 and take a WBMeshSelectionInfoType key.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	public virtual extern int get_Info([In] WBMeshSelectionInfoType type);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(50)]
	public virtual extern void set_Info([In] WBMeshSelectionInfoType type, [In] int pVal);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(51)]
	public virtual extern void MoveNode([In] int realNodeIndex, [In] int protoID, [In] double x, [In] double y, [In] double z);

	[DispId(52)]
	public virtual extern int NumMovedNodes
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		get;
	}

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(53)]
	public virtual extern void GetMovedNodeByIndex([In] int num, out MSMoveNodeT_ movedNode);

	/// <summary>
	/// pNodes follows the same ref-to-element pattern as pArray above: native code gets the
	/// address, and numNodes is passed alongside it.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(54)]
	public virtual extern void GetFaceIdxFromElementAndNodes([In] int partID, [In] int numNodes, [In] ref int pNodes, [In] int elemIdx, out int pFaceId);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(55)]
	public virtual extern void GetEdgeGfxNodes([In] int partID, [In] int edgeId, out int pNode1, out int pNode2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(56)]
	public virtual extern void GetEdgeFromGfxNodes([In] int pNode1, [In] int pNode2, out int partID, out int edgeId);

	/// <summary>
	/// From here on, members carry no DispId attribute, unlike the members above. pPostAssyResult
	/// is requested here as an IDispatch pointer, while AttachToResult takes an argument of the
	/// same name as IUnknown.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetResult([In][MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void SetGfxStream([In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void AttachToResult([In][MarshalAs(UnmanagedType.IUnknown)] object pPostAssyResult);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void Detach();

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void GetToolType(out MESHTOOLTYPE type);

	/// <summary>
	/// The object parameters in these callbacks are marshaled as IUnknown pointers, so the caller
	/// can pass either a COM object or a managed object exposed through a COM-callable wrapper.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onCreate([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onAfterAttachTool([In] int size, [In] ref int pProtoIds);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onCaeModelsDestroyed([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

	/// <summary>
	/// The runtime wraps the returned pointer in a runtime-callable wrapper. Once the caller holds
	/// that wrapper, it can release it early with Marshal.ReleaseComObject instead of waiting for
	/// garbage collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getCaeModels([MarshalAs(UnmanagedType.IUnknown)] out object pCaeModels);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onDelete();

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onAddMesh([In] uint protoID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onUpdateMesh([In] uint protoID, [In] int flag);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onCleanUp([In] uint protoID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onPlugIn_NodalResults([In] uint protoID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onPlugIn_NodalDeformations([In] uint protoID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onSetDeformRatio([In] double scale_1to1);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onPrefsChanged([In] PREFSCHANGEDTYPE type);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onBeforeRegenNormalsInDraw([In] int bNeedsRegenNormals, [In] uint protoID);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onAfterRegenNormalsInDraw([In] int activeModel, [In] uint protoID, [In] int useVertexNormals, [In][MarshalAs(UnmanagedType.IUnknown)] object pVertexNormal);

	/// <summary>
	/// When a C# caller omits drawMode, the compiler inserts the default value 2 at the call site.
	/// Callers in other languages, or late-bound callers, may not get this default.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onPvDrawModel([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawMode = 2);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onDrawDynamic([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawType, [In] double val);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void get_plugInResults([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object protoResults, out int numResults);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void get_protoMesh([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object ppMeshPart);

	/// <summary>
	/// coordList is passed as a raw address, so the caller owns that buffer. numNodes comes back as
	/// a separate out value.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public virtual extern void get_nodalCoordinates([In] uint protoID, [Out] nint coordList, out int numNodes);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getIDrawObjectsContainer([MarshalAs(UnmanagedType.IUnknown)] out object pDrawContainer);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void getIDataProbe([MarshalAs(UnmanagedType.IUnknown)] out object pIDataProbe);

	/// <summary>
	/// pnt is a single out double. pArr is a ref int whose address is passed to native code along
	/// with size. As with the other ref-to-element parameters, passing the first element of an int
	/// array exposes the rest of that array.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void HitDetectPoint([In] int ix, [In] int iy, out int part, out int inum, out int bHit, out double pnt, [In] int dirty, [In] int size, [In] ref int pArr);

	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void setMeshDirty([In] uint protoID);

	/// <summary>
	/// As in onPvDrawModel, a C# caller that omits drawMode gets the default 2 from the compiler.
	/// pInfo is filled through an out struct.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	public virtual extern void onGetVisibleMinMaxInfo([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, out MSVisibleMinMaxInfo_ pInfo, [In] int drawMode = 2);
}
