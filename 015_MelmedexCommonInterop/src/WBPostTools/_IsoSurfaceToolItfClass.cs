/*
 * Declares a COM-creatable class whose members are all `extern` `InternalCall` stubs, so each call
 * is forwarded to the COM object with this class GUID and no managed code runs. Beyond the
 * mesh-tool members it shares with the generic tool class, it adds dragging calls, a drawable
 * setter and two capped-surface properties bound to fixed dispatch ids. Marshaling of each
 * argument is set per parameter, and `out` values are produced natively.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostTools
{
	/// <summary>
	/// `ComImport` with this `Guid` makes `new _IsoSurfaceToolItfClass()` activate the registered
	/// COM class. `ClassInterfaceType.None` means members are reached through `IIsoSurfaceToolItf`
	/// and `IDSMeshTools` rather than a generated class interface.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A0494406-BDF1-4474-8C18-7E975C8CDB59")]
	public class _IsoSurfaceToolItfClass : IIsoSurfaceToolItf, DSMeshTools.IDSMeshTools
	{
		/// <summary>
		/// `DispId` values 3 to 5 identify the three dragging calls for late-bound use. No
		/// arguments cross the boundary, so any drag state they act on is held by the COM object.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartDragging();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Drag();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DoneDragging();

		/// <summary>
		/// Both drawables are marshaled as `IDispatch` pointers, so each object passed must expose
		/// that interface.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDrawables([In][MarshalAs(UnmanagedType.IDispatch)] object pDrawable, [In][MarshalAs(UnmanagedType.IDispatch)] object pDrawableDynamic);

		/// <summary>
		/// `DispId(7)` is set on the property and on both accessors, so late-bound get and put
		/// share one identifier. Reading or assigning `cappedIsoSurfaceStyle` calls straight into
		/// the COM object.
		/// </summary>
		[DispId(7)]
		public virtual extern int cappedIsoSurfaceStyle { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// This is a `double` property under dispatch id 8. As with the style property, reads and
		/// writes are native calls and are not stored in managed code.
		/// </summary>
		[DispId(8)]
		public virtual extern double cappedIsoSurfaceValue { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// The result is marshaled as `IDispatch` here and as `IUnknown` in `AttachToResult`, so
		/// the argument must support the interface each call expects.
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
		public virtual extern void GetToolType(out DSMeshTools.MESHTOOLTYPE type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onCreate([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

		/// <summary>
		/// `pProtoIds` goes by reference, so the native side receives the address of the caller's
		/// `int`, along with `size`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onAfterAttachTool([In] int size, [In] ref int pProtoIds);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onCaeModelsDestroyed([In][MarshalAs(UnmanagedType.IUnknown)] object pCaeModels);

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
		public virtual extern void onPrefsChanged([In] DSMeshTools.PREFSCHANGEDTYPE type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onBeforeRegenNormalsInDraw([In] int bNeedsRegenNormals, [In] uint protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onAfterRegenNormalsInDraw([In] int activeModel, [In] uint protoID, [In] int useVertexNormals, [In][MarshalAs(UnmanagedType.IUnknown)] object pVertexNormal);

		/// <summary>
		/// Callers that omit `drawMode` pass 2. The default is fixed at each call site when
		/// compiled.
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
		/// `coordList` is a raw pointer passed unchanged. The caller must provide writable memory
		/// for the native side, and `numNodes` returns the node count. The attribute only hides the
		/// member from IntelliSense.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void get_nodalCoordinates([In] uint protoID, [Out] IntPtr coordList, out int numNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDrawObjectsContainer([MarshalAs(UnmanagedType.IUnknown)] out object pDrawContainer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDataProbe([MarshalAs(UnmanagedType.IUnknown)] out object pIDataProbe);

		/// <summary>
		/// `part`, `inum`, `bHit` and `pnt` are outputs, and `pnt` is one `double`. `pArr` is
		/// passed by reference with its `size`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectPoint([In] int ix, [In] int iy, out int part, out int inum, out int bHit, out double pnt, [In] int dirty, [In] int size, [In] ref int pArr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setMeshDirty([In] uint protoID);

		/// <summary>
		/// `pInfo` is an `out` struct filled natively into the caller's variable, and `drawMode`
		/// defaults to 2 when omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onGetVisibleMinMaxInfo([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, out DSMeshTools.MSVisibleMinMaxInfo_ pInfo, [In] int drawMode = 2);
	}
}
