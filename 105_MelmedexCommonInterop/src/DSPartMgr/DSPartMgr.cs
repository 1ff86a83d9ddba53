/*
 * Declares managed views of native COM interfaces so that managed code can call an existing native
 * implementation through runtime-callable wrappers. No method has a managed body. Each is
 * InternalCall, and the runtime routes the call through the native vtable. For the IUnknown-based
 * interfaces the slot is fixed by declaration order, not by DispId, so members and accessors must
 * keep their present order and count. Interfaces can come from one another, for example IDSPart
 * through IDSPartMgr.GetPart, and out interface pointers arrive already wrapped.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	/// <summary>
	/// The Guid is the IID: casting a COM object to this interface issues QueryInterface for it,
	/// and a failed query surfaces as InvalidCastException.
	/// </summary>
	[ComImport]
	[Guid("97149170-745b-419f-90e6-cfbc917bcdd0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSPart
	{
		/// <summary>
		/// ulVTErr travels by pointer in both directions, so the caller's value reaches native code
		/// and whatever native code writes replaces it. The result is a bare IUnknown and needs a
		/// cast to a specific interface before use.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object CreateVirtualFace([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piULRefs, [In] [Out] ref uint ulVTErr);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateVirtualEdge([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piULRefs, [In] [Out] ref uint ulVTErr);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetAssocData();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTransform([In] ref uint pDSGeMatrix3d);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTransform(out uint pDSGeMatrix3d);

		/// <summary>
		/// Both arrays are passed as pointers to their first element and must hold at least three
		/// doubles. Because they are marked In and Out, values written by native code appear in
		/// ptMin and ptMax after the call. The two flags are plain 32-bit ints, not marshalled
		/// bools.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBoundingBox([In] int bTransform, [In] int bUseVisibility, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMin, [In] [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] ptMax);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTopoId([In] ref uint pRef, out uint pTopoId);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAxis([In] uint dsTopoId1, [In] uint dsTopoId2, [In] int bTransformed, out uint pDSGePoint3df, out uint pDSGeVector3df);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[DispId(9)]
		object GetCADMapData();

		/// <summary>
		/// Both collection arguments are by-reference IDispatch pointers: a caller may pass null or
		/// an existing object and may get a different object back in the same variable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void VirtualSplitEdgeAtParams([In] uint edgeRef, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl iSplitParamColl, [In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object piVirtualEdgesColl, [In] [Out] [MarshalAs(UnmanagedType.IDispatch)] ref object piCommonVerticesColl, [In] [Out] ref uint ulVTErr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void VirtualSplitFaceByVertices([In] uint faceRef, [In] uint vert1Ref, [In] uint vert2Ref, [In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl intermediateUVParams, [MarshalAs(UnmanagedType.IDispatch)] out object piNewFaces, [MarshalAs(UnmanagedType.IDispatch)] out object piNewEdges, [MarshalAs(UnmanagedType.IDispatch)] out object piNewVertices, out uint pulError);

		/// <summary>
		/// DispId 12 is skipped here, which has no effect on calls through this IUnknown interface,
		/// since only position selects the slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void GetTopoFromRefKey([In] [MarshalAs(UnmanagedType.BStr)] string bsRefKey, out uint puiTopoId);

		/// <summary>
		/// C# inserts these defaults at each call site that omits the arguments, and native code
		/// receives whatever values are actually passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		void ClearAllVCAttributes([In] [MarshalAs(UnmanagedType.BStr)] string virtualAtribName = "", [In] int forcedClear = 0);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetTransformVis([In] ref uint pDSGeMatrix3d);

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTransformVis(out uint pDSGeMatrix3d);

		/// <summary>
		/// A bool in a COM interface marshals as VARIANT_BOOL by default, so true crosses as -1
		/// rather than 1. The getter and setter occupy two consecutive slots, getter first.
		/// </summary>
		[DispId(17)]
		bool UseTransformVis
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ModifyAttributeName([In] uint ulId, [In] [MarshalAs(UnmanagedType.BStr)] string bsNewName);

		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ModifyAttributeTopoId([In] uint ulId, [In] uint ulNewTopoId);

		/// <summary>
		/// UnmanagedType.Struct sends vNewVal as a VARIANT whose type follows the boxed managed
		/// value, so a boxed int arrives as VT_I4 and a string as VT_BSTR.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ModifyAttributeValue([In] uint ulId, [In] [MarshalAs(UnmanagedType.Struct)] object vNewVal);
	}

	[ComImport]
	[Guid("f08f5e58-0369-408e-ad21-e53f81218bd3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSPartMgr
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetReferenceData([In] uint pPartId, [In] uint dsTopoId, out uint pulReferenceId, out epmRefType pulReferenceType);

		/// <summary>
		/// The part id is passed by pointer. The returned interface pointer is wrapped as IDSPart,
		/// and Marshal.ReleaseComObject can release that wrapper before garbage collection does.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void GetPart([In] ref uint pPartId, [MarshalAs(UnmanagedType.Interface)] out IDSPart piPart);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAssembly([In] ref uint pDSAsmId, [MarshalAs(UnmanagedType.Interface)] out IDSAssembly piAsm);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetUniqueId([In] epmRefType eType, out uint pulRefId);

		/// <summary>
		/// Only a getter exists, and the value comes back as a bare IUnknown that callers must cast
		/// before use.
		/// </summary>
		[DispId(5)]
		object OnRemoveParameter { [DispId(5)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)] get; }

		[DispId(6)]
		object OnParameterValueChanged { [DispId(6)][MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.IUnknown)] get; }

		/// <summary>
		/// The marshaller copies each out BSTR into a managed string and frees the native buffer,
		/// so no manual freeing is needed; both strings may be null when native code leaves them
		/// unset.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CheckInArchiveToTeamcenter([In] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piTCParameters, [MarshalAs(UnmanagedType.BStr)] out string ExecCommand, [MarshalAs(UnmanagedType.BStr)] out string ErrorMsg);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CleanupTeamcenterCheckIn([MarshalAs(UnmanagedType.BStr)] string ExecCommand, [MarshalAs(UnmanagedType.BStr)] out string ErrorMsg);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		void SetComparePartsOnUpdate([In] eComparePartsMethod bCompareParts);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		void PrepareTeamcenterCheckIn([MarshalAs(UnmanagedType.BStr)] out string ErrorMsg);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		void Initialize2();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		void GetAsmFromPlugIn([In] [MarshalAs(UnmanagedType.Interface)] IPmAssembly pExistingAsm, [In] [MarshalAs(UnmanagedType.BStr)] string bsDocName, [In] [MarshalAs(UnmanagedType.Interface)] WBPlugInPM.IPmPlugIn piPlugIn, [In] [MarshalAs(UnmanagedType.BStr)] string bsPlugInName, [MarshalAs(UnmanagedType.Interface)] out IPmAssembly pNewAsm);

		/// <summary>
		/// Stored as a 32-bit int rather than bool, so any nonzero value is passed through
		/// unchanged in both directions.
		/// </summary>
		[DispId(14)]
		int SkipInternalApplicationAttach
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}

	[ComImport]
	[Guid("42b019b6-e151-4b77-9711-be9f94a543ee")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IHasPlaneContainer
	{
		/// <summary>
		/// No DispId is given, which is harmless for an IUnknown-based interface; this getter is
		/// its only slot.
		/// </summary>
		IPmPlaneContainer PlaneContainer
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// As a dual interface, its vtable begins with the IDispatch methods ahead of these members,
	/// and late-bound callers use the DispIds, so both order and ids must stay fixed.
	/// </summary>
	[ComImport]
	[Guid("7389a2b3-a6f1-40d6-a275-3f08682a3fab")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INSHelper
	{
		/// <summary>
		/// This property is write-only and typed IntPtr, so the raw pointer is handed over as is
		/// and the marshaller adds no reference to the object behind it.
		/// </summary>
		[DispId(1)]
		IntPtr PartManager
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(2)]
		IntPtr Application
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CreateNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelectNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReplaceNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RenameNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsOldName, [In] [MarshalAs(UnmanagedType.BStr)] string bsNewName);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteNamedSelection([In] [MarshalAs(UnmanagedType.BStr)] string bsName);

		/// <summary>
		/// The names come back as a collection interface, which the runtime wraps; the getter is
		/// the only accessor.
		/// </summary>
		[DispId(8)]
		AnsCoreObjects.IAnsBSTRColl NamedSelections
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}

	/// <summary>
	/// Each member takes a single parameter and returns nothing; as with the other IUnknown
	/// interfaces, slots follow declaration order.
	/// </summary>
	[ComImport]
	[Guid("5a2e8603-eddd-41af-9052-a721792a3c92")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPMDUMMY
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Dummy1(pmReference theRef);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Dummy2(eEntitySelectType theType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Dummy3(ePartPropDispIds theType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Dummy4(eEntityDim theType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Dummy5(eAnalysisType theType);
	}
}
