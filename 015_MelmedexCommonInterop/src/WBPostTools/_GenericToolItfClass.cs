/*
 * Declares a COM-creatable class in which every member is an `extern` stub marked `InternalCall`,
 * so no managed logic runs here and each call is forwarded to the COM object registered under the
 * class GUID. The class implements three interfaces, so one instance can be cast to each of them.
 * Arguments are marshaled per parameter as `IDispatch`, `IUnknown`, primitives or raw pointers.
 * `out` values and failures come back from the native side.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBPostTools
{
	/// <summary>
	/// Because of `ComImport` with `Guid`, `new _GenericToolItfClass()` activates the COM class
	/// with this CLSID instead of allocating an ordinary managed object, and `FCanCreate` marks it
	/// as creatable. With `ClassInterfaceType.None` no class interface is exposed, so members are
	/// reached through the implemented interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("0A05434E-A380-4259-8370-77319E0846CD")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _GenericToolItfClass : IGenericToolItf, DSMeshTools.IDSMeshTools, IWBGfxEventHandler2
	{
		/// <summary>
		/// `DispId(3)` fixes the dispatch identifier used when this method is called late-bound
		/// through `IDispatch`. It must equal the number the COM type uses, or such calls would
		/// reach another member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void PrototypeTool_Method1();

		/// <summary>
		/// The result is marshaled as an `IDispatch` pointer here but as `IUnknown` in
		/// `AttachToResult`, so the object passed must expose the matching interface for marshaling
		/// to succeed.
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
		/// `pProtoIds` is passed by reference, so the native side receives the address of the
		/// caller's `int`, with `size` travelling alongside it.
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
		/// `drawMode` is optional. C# callers that omit it pass 2, and that default is compiled
		/// into the call site.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onPvDrawModel([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawMode = 2);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onDrawDynamic([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object gfxStream, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, [In] int drawType, [In] double val);

		/// <summary>
		/// Two results come back from one call: a COM object through `protoResults` and a count
		/// through `numResults`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_plugInResults([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object protoResults, out int numResults);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void get_protoMesh([In] uint protoID, [MarshalAs(UnmanagedType.IUnknown)] out object ppMeshPart);

		/// <summary>
		/// `coordList` crosses as a raw pointer, unchanged. The caller must supply memory the
		/// native side may write into, and `numNodes` reports how many nodes were returned.
		/// `EditorBrowsable(Never)` only hides the member from IntelliSense; it stays callable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void get_nodalCoordinates([In] uint protoID, [Out] IntPtr coordList, out int numNodes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDrawObjectsContainer([MarshalAs(UnmanagedType.IUnknown)] out object pDrawContainer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void getIDataProbe([MarshalAs(UnmanagedType.IUnknown)] out object pIDataProbe);

		/// <summary>
		/// `ix` and `iy` are inputs. `part`, `inum`, `bHit` and `pnt` are filled by the native
		/// side, with `pnt` being a single `double`. `pArr` goes by reference together with its
		/// `size`.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void HitDetectPoint([In] int ix, [In] int iy, out int part, out int inum, out int bHit, out double pnt, [In] int dirty, [In] int size, [In] ref int pArr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setMeshDirty([In] uint protoID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void onGetVisibleMinMaxInfo([In] uint protoID, [In][MarshalAs(UnmanagedType.IUnknown)] object pContourTsl, out DSMeshTools.MSVisibleMinMaxInfo_ pInfo, [In] int drawMode = 2);

		/// <summary>
		/// The mouse and key handlers take `short` coordinates and codes, so only values from
		/// -32768 to 32767 can be passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseMove(short x, short y, int keyState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseButtonDown(int whichButton, short x, short y, int keyModifiers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseButtonUp(int whichButton, short x, short y, int keyModifiers);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyDown(short keyCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnKeyUp(short keyCode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnMouseWheel(short x, short y, short delta, short keyState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnResize(int left, int top, int width, int height);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void On3DMotion(int x, int y, int z, int rx, int ry, int rz);

		/// <summary>
		/// `hdc` is passed as an `IntPtr` here and in `OnRepaintSplit`, while `Init` takes its
		/// device context as an `int`, so callers convert accordingly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnResizeSplit(int left, int top, int width, int height, IntPtr hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnRepaint(int x, int y, int width, int height);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnRepaintSplit(int x, int y, int width, int height, IntPtr hdc);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init(int hdc, [MarshalAs(UnmanagedType.IUnknown)] object pParent, [MarshalAs(UnmanagedType.IUnknown)] object pScene, [MarshalAs(UnmanagedType.IUnknown)] object pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setEntityPickMode(int mode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void setPickingFilter(int filter);

		/// <summary>
		/// Reading or writing `EnableHandler` invokes the COM getter or setter directly. `[param:
		/// In]` marks the setter's value as input only.
		/// </summary>
		public virtual extern bool EnableHandler { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
