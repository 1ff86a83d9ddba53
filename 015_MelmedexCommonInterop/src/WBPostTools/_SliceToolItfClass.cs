/*
 * Binds a creatable COM class, identified by its GUID, to managed code, so that constructing it
 * creates the native slice tool and each member call is passed to that native object. Every member
 * is extern with InternalCall and has no managed body; the runtime forwards each call through the
 * COM interface that declares it. The DispId-tagged members serve ISliceToolItf: planes, dragging,
 * retained and section planes, activation and XML persistence. The later members serve cloning,
 * mesh-tool callbacks and stream persistence. All state lives in the one native instance behind
 * the wrapper, so every interface shares it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;


namespace Melmedex.Common.Interop.WBPostTools
{
	/// <summary>
	/// ComImport with FCanCreate and this GUID lets `new _SliceToolItfClass()` activate the native
	/// class. ClassInterface None means no class interface is generated, so the object is described
	/// only by the interfaces listed in the base list.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("69BE3D3D-367B-4253-A93C-C0EC6F6BBB3C")]
	[ComImport()]
	public class _SliceToolItfClass : ISliceToolItf, Melmedex.Common.Interop.Clone.IClone, Melmedex.Common.Interop.DSMeshTools.IDSMeshTools, ComDefinedInterfacesLib.IAnsPersist, ComDefinedInterfacesLib.IAnsPersistStream
	{
		/// <summary>
		/// Late-bound IDispatch callers invoke these members by DispId, not by name, so each number
		/// here must match the native type library; renumbering or reusing one redirects those
		/// callers to a different member.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DragPlane([In] int ix1, [In] int iy1, [In] int ix2, [In] int iy2);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RetainPlane();

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteAll();

		/// <summary>
		/// This property is read-only: only a getter exists, so assigning Count does not compile.
		/// The property and its accessor both carry DispId 7.
		/// </summary>
		[DispId(7)]
		public virtual extern int Count
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		public virtual extern int ActivePlane
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// `[param: In]` targets the setter's implicit value parameter and marks it as
			// input-only for marshalling.
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Passes a whole plane as separate scalars: a start point as x, y, z, a normal as x, y, z,
		/// then a distance. The name is marshalled as a BSTR, so the managed string is copied into
		/// a COM string for the duration of the call.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRetainedPlane([In] double startx, [In] double starty, [In] double startz, [In] double normx, [In] double normy, [In] double normz, [In] double distance, [In] [MarshalAs(UnmanagedType.BStr)] string name, [In] int iPlaneID, [In] int capStyle, [In] int activePlaneIdx);

		/// <summary>
		/// The flag is a plain int rather than a bool, so it is passed as a 32-bit integer with no
		/// boolean conversion.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate(int enableFlag);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeletePlane([In] int iPlane);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetActivePlane();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DoneDragging();

		/// <summary>
		/// Both arguments are marshalled as IDispatch pointers, so each object passed must expose
		/// IDispatch.
		/// </summary>
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDrawables([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp1, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp2);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int HitDetectLabels([In] int x, [In] int y);

		[DispId(16)]
		public virtual extern int CapStyle
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The node crosses the boundary as a bare IUnknown, so the managed side does no type check
		/// on it; ResumeXML takes the same kind of argument.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveXML([MarshalAs(UnmanagedType.IUnknown)] object pNode);

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeXML([MarshalAs(UnmanagedType.IUnknown)] object pNode);

		/// <summary>
		/// Enabled is a COM property indexed by plane. C# can only declare default indexers, so
		/// this property appears as a get_/set_ method pair that shares DispId 19; SliceToolName
		/// (DispId 33) follows the same pattern.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_Enabled([In] int iPlane);
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Enabled([In] int iPlane, [In] bool newVal);

		[DispId(20)]
		public virtual extern int SliceType
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Every result comes back through out parameters. For the BSTR name, the marshaller builds
		/// a managed string and releases the COM string, so the caller has nothing to free.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRetainedPlane([In] int iPlaneID, out double start, out double norm, out double distance, out int capStyle, [MarshalAs(UnmanagedType.BStr)] out string name, out int activePlaneIdx);

		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetNextPlane([In] int iPlane, out int iPlaneNext);

		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPostPreferences([In] [MarshalAs(UnmanagedType.IDispatch)] object pPostPreferencesDisp);

		/// <summary>
		/// The argument is both sent and replaced: the caller's object goes in as IDispatch, and on
		/// return the variable holds whatever object the native side wrote.
		/// </summary>
		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPostPreferences([In][Out][MarshalAs(UnmanagedType.IDispatch)] ref object ppPostPreferencesDisp);

		/// <summary>
		/// Read-only getter that returns an IDispatch object from the native side; OnDeletePlane
		/// follows the same shape.
		/// </summary>
		[DispId(25)]
		public virtual extern object OnAddPlane
		{
			[DispId(25)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(26)]
		public virtual extern object OnDeletePlane
		{
			[DispId(26)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetPlaneId([In] int idxPlane);

		/// <summary>
		/// The array is declared with a fixed length of nine doubles and is passed as a pointer to
		/// its first element. The three-element section-plane arrays below use the same pattern.
		/// </summary>
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetPlaneWorld([In][MarshalAs(UnmanagedType.LPArray,SizeConst=9)] double[] pArr);

		[DispId(29)]
		public virtual extern bool EnableActiveSlices
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The count is passed by reference in both directions. The plane data comes back as a raw
		/// unmanaged pointer, not a managed array, so it must be read with Marshal methods using
		/// the count written back.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetPlanesArr([In][Out] ref int iNmbPlanes, out IntPtr iPlanes);

		/// <summary>
		/// Software slice mode has separate on and off calls, and neither takes an argument.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TurnOffSoftwareSliceMode();

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void TurnOnSoftwareSliceMode();

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_SliceToolName([In] int iPlaneID);
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_SliceToolName([In] int iPlaneID, [In][MarshalAs(UnmanagedType.BStr)] string iName);

		/// <summary>
		/// Origin and normal are each three-element double arrays, pinned and passed as pointers
		/// for the call. The new plane's int result is returned directly.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddSectionPlane([In][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pOrigin, [In][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pNormal, [In][MarshalAs(UnmanagedType.BStr)] string name, [In] bool active, [In] int selectionType);

		/// <summary>
		/// The caller must allocate the array, for example `new double[3]`, because the native side
		/// fills it in place; its three entries are read after the call returns.
		/// </summary>
		[DispId(35)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSectionPlaneCenter([In] int iPlaneID, [Out][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pOrigin);

		/// <summary>
		/// This is the setter counterpart of GetSectionPlaneCenter; it takes a caller-filled
		/// three-element array keyed by the same plane ID.
		/// </summary>
		[DispId(36)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSectionPlaneCenter([In] int iPlaneID, [In][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pOrigin);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSectionPlaneDirection([In] int iPlaneID, [Out][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pNormal);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSectionPlaneDirection([In] int iPlaneID, [In][MarshalAs(UnmanagedType.LPArray,SizeConst=3)] double[] pNormal);

		[DispId(39)]
		public virtual extern bool ElementVisibility
		{
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This is the last DispId member. The members after it carry no DispId because they belong
		/// to the other interfaces this class implements.
		/// </summary>
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasPlaneID([In] int iPlaneID);
		// Implementing interface Melmedex.Common.Interop.Clone.IClone
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void copyTo([In][MarshalAs(UnmanagedType.IUnknown)] object pUnkDestination, [In] int level = 0);

		// Implementing interface Melmedex.Common.Interop.DSMeshTools.IDSMeshTools
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetResult([In][MarshalAs(UnmanagedType.IDispatch)] object pPostAssyResult);

		/// <summary>
		/// SetResult takes its result as IDispatch, while AttachToResult takes it as IUnknown, so
		/// the two accept differently typed COM pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetGfxStream([In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AttachToResult([In][MarshalAs(UnmanagedType.IUnknown)] object pPostAssyResult);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Detach();

		/// <summary>
		/// The enum comes back through an out parameter as its underlying integer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetToolType(out Melmedex.Common.Interop.DSMeshTools.MESHTOOLTYPE type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onCreate([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

		/// <summary>
		/// pProtoIds is marshalled as a pointer to one int. A buffer is passed by giving a
		/// reference to its first element with the length in size, for example `ref ids[0]` with
		/// `size = ids.Length`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onAfterAttachTool([In] int size, [In] ref int pProtoIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onCaeModelsDestroyed([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getCaeModels([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pCaeModels);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onDelete();

		/// <summary>
		/// The mesh callbacks key on an unsigned 32-bit protoID, unlike the signed int plane
		/// indices and IDs used above.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onAddMesh([In] System.UInt32 protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onUpdateMesh([In] System.UInt32 protoID, [In] int flag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onCleanUp([In] System.UInt32 protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onPlugIn_NodalResults([In] System.UInt32 protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onPlugIn_NodalDeformations([In] System.UInt32 protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onSetDeformRatio([In] double scale_1to1);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onPrefsChanged([In] Melmedex.Common.Interop.DSMeshTools.PREFSCHANGEDTYPE type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onBeforeRegenNormalsInDraw([In] int bNeedsRegenNormals, [In] System.UInt32 protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onAfterRegenNormalsInDraw([In] int activeModel, [In] System.UInt32 protoID, [In] int useVertexNormals, [In][MarshalAs(UnmanagedType.IUnknown)] object pVertexNormal);

		/// <summary>
		/// drawMode is a C# optional parameter, so a call that omits it compiles the value 2 in at
		/// the call site; onGetVisibleMinMaxInfo does the same. The value is not interpreted here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onPvDrawModel([In] System.UInt32 protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawMode = 2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onDrawDynamic([In] System.UInt32 protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawType, [In] double val);

		/// <summary>
		/// Both results come back through out parameters: the results object as an IUnknown and its
		/// count as an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_plugInResults([In] System.UInt32 protoID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object protoResults, out int numResults);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_protoMesh([In] System.UInt32 protoID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppMeshPart);

		/// <summary>
		/// This method is hidden from editor completion. coordList is a raw pointer value supplied
		/// by the caller, and the node count comes back separately in numNodes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_nodalCoordinates([In] System.UInt32 protoID, [Out] IntPtr coordList, out int numNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDrawObjectsContainer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pDrawContainer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDataProbe([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pIDataProbe);

		/// <summary>
		/// Hit results come back through out parameters. The trailing size and ref-int pair passes
		/// an int buffer the same way as onAfterAttachTool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectPoint([In] int ix, [In] int iy, out int part, out int inum, out int bHit, out double pnt, [In] int dirty, [In] int size, [In] ref int pArr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setMeshDirty([In] System.UInt32 protoID);

		/// <summary>
		/// The info struct is filled on return and marshalled by its field layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onGetVisibleMinMaxInfo([In] System.UInt32 protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, out Melmedex.Common.Interop.DSMeshTools.MSVisibleMinMaxInfo_ pInfo, [In] int drawMode = 2);
		/// <summary>
		/// The remaining members serve IAnsPersist and IAnsPersistStream: the class ID is reported
		/// through an out Guid, and Load and Save hand over an IAnsStream as a COM interface
		/// pointer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IPersist_GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream pStm);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([MarshalAs(UnmanagedType.Interface)] ComDefinedInterfacesLib.IAnsStream fClearDirty);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out int pcbSize);
	}
}
