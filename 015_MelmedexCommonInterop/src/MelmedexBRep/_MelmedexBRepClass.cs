/*
 * Binds a managed class to a COM coclass by its GUID, so constructing it creates the native
 * object, and every member is an extern InternalCall stub that the runtime forwards to that object
 * through IABrBRep or IABrBRepCreator. No managed state is kept, so each property read or method
 * call goes across to the native object again, including repeated reads of values such as Volume
 * or Bodies. The marshaling attributes on each parameter convert ids, arrays and interface
 * pointers, and results come back through return values or out parameters.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsStdContainerWrapperCOM;
using Melmedex.Common.Interop.MelmedexBRepTypes;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// ComImport with this GUID makes new create the COM object rather than a managed one,
	/// ClassInterface 0 (None) means no class interface is generated so clients see only the two
	/// implemented interfaces, and FCanCreate marks the class as creatable.
	/// </summary>
	[GuidAttribute("7dcdf020-f223-4cc0-9ba1-d551b8ea0308"),ClassInterfaceAttribute((short)0),TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate),ComImportAttribute()]
	public class _MelmedexBRepClass : IABrBRep, IABrBRepCreator
	{
		/// <summary>
		/// DispId 1 fixes the dispatch id that late-bound callers use, and because nothing is
		/// cached here each read of the getter calls into the native object.
		/// </summary>
		[DispIdAttribute((int)0x1)]
		public virtual extern IABrSurfaceBodyColl Bodies
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x1)]
			get;
		}

		[DispIdAttribute((int)0x2)]
		public virtual extern IABrTopoUse TopCellUse
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x2)]
			get;
		}

		/// <summary>
		/// The result for an id with no cell is decided by the native side, and a failing HRESULT
		/// surfaces as a COMException.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispIdAttribute((int)0x3)]
		public virtual extern IABrTopoCell get_Cell([In] uint ulTopoId);

		/// <summary>
		/// iDim is passed through as a plain int, and the native side chooses which cells go into
		/// the returned collection.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispIdAttribute((int)0x4)]
		public virtual extern IABrTopoCellColl get_Cells([In] int iDim);

		[DispIdAttribute((int)0x5)]
		public virtual extern double Volume
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute((int)0x5)]
			get;
		}

		[DispIdAttribute((int)0x6), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void ScaleBy([In] double dScaleFactor);

		[DispIdAttribute((int)0x7)]
		public virtual extern IAnsBoundingBox RangeBox
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x7)]
			get;
		}

		/// <summary>
		/// piExporter is marshaled as a raw IUnknown, so the managed signature accepts any COM
		/// object and leaves the interface check to the native side.
		/// </summary>
		[DispIdAttribute((int)0x8), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Export([In, MarshalAs(UnmanagedType.IUnknown)] object piExporter, [In] uint bId);

		/// <summary>
		/// A ref uint sends only the address of one uint, so to export several ids the caller
		/// passes ref to the first element of a uint array and gives its length as nEntities; the
		/// runtime pins that element for the duration of the call.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x9)]
		public virtual extern void ExportEntities([In] int nEntities, [In] ref uint entityArray, [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);

		/// <summary>
		/// Uses the same pointer-plus-count convention as ExportEntities, with nBodies giving how
		/// many uint ids start at bodyArray.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0xa)]
		public virtual extern void ExportBodies([In] int nBodies, [In] ref uint bodyArray, [In, MarshalAs(UnmanagedType.IUnknown)] object piExporter);
		[DispIdAttribute((int)0xb)]
		public virtual extern eABrBRepDetail Detail
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0xb)]
			get;
		}

		/// <summary>
		/// Typed as object and marshaled as IDispatch, so callers get a late-bound reference and
		/// must cast it or use dynamic to reach its members.
		/// </summary>
		[DispIdAttribute((int)0xc)]
		public virtual extern object VirtualTopology
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispIdAttribute((int)0xc)]
			get;
		}

		/// <summary>
		/// Returns a bare uint of the same type that get_Cell takes, not an interface.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0xd)]
		public virtual extern uint GetTopoIdClosestToPoint([In] double xx, [In] double yy, [In] double zz, [In] int lDim);

		/// <summary>
		/// Each ref or out double crosses as a pointer to one managed double, and surf follows the
		/// ref-to-first-element convention with n_surf as its count. no_chk_bnd and use_uv_guess
		/// are int flags, and td is passed as a raw IUnknown.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0xe)]
		public virtual extern void ProjectPointOnGeom([In] ref double dPointInSpace, [In] int dim, [In] int no_chk_bnd, [In] int use_uv_guess, [In] int n_surf, [In] ref uint surf, [In, MarshalAs(UnmanagedType.IUnknown)] object td, out double dPointClosestOnEntity, out double dnormal, out double uv, out int nums, out uint lTopoIdOfEntity);

		/// <summary>
		/// uv is a C-style array declared with SizeConst 2, so callers pass two doubles, and loc
		/// and dnormal each come back as a single double through an out pointer.
		/// </summary>
		[DispIdAttribute((int)0xf), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void EvaluateNormal([In] uint cell_id, [In] int dim, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = (int)2)] double[] uv, out double loc, out double dnormal);

		/// <summary>
		/// The cell comes back as an out IUnknown typed as object, so callers cast it to the
		/// interface they expect; a cast the object does not support raises InvalidCastException.
		/// </summary>
		[DispIdAttribute((int)0x10), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Get_pcCell([In] uint cell_id, [In] int dim, [MarshalAs(UnmanagedType.IUnknown)] out object pcCell_out);

		[DispIdAttribute((int)0x11), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void MaxLengthOfIsoline([In] uint cell_id, [In] int const_idx, out double length);

		[DispIdAttribute((int)0x12)]
		public virtual extern IABrBRep Copy
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x12)]
			get;
		}

		/// <summary>
		/// Returned as a raw int, with no bool conversion on this side.
		/// </summary>
		[DispIdAttribute((int)0x13)]
		public virtual extern int IsComplete
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute((int)0x13)]
			get;
		}

		/// <summary>
		/// EditorBrowsable Never hides Load from IntelliSense, but it stays public and callable.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x14)]
		public virtual extern void Load();

		/// <summary>
		/// Hidden in the same way, and fSameAsLoad is passed as a plain int.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x15)]
		public virtual extern void Save(int fSameAsLoad);

		/// <summary>
		/// Returns a uint collection rather than a single id, so one topo id can yield zero, one or
		/// several body ids, as the native side reports.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispIdAttribute((int)0x16)]
		public virtual extern IAnsUINTColl GetOwningBodyIds(uint uiTopoId);

		[DispIdAttribute((int)0x17)]
		public virtual extern IAnsUINTColl BodyIds
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x17)]
			get;
		}

		/// <summary>
		/// bodiesArray is a raw IntPtr, so the caller owns the unmanaged buffer of numBodies
		/// entries and must keep it valid for the call, for example by pinning it or allocating it
		/// with Marshal.AllocHGlobal; transForm is declared with SizeConst 16. Omitting the last
		/// two arguments passes scaleBy 1 and eWeightClass 0, values fixed at compile time in the
		/// caller, and oldTopoID and newTopoID come back as two separate uint collections.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x19)]
		public virtual extern void CopyBodiesToBrep([In] int numBodies, [In] IntPtr bodiesArray, [In, MarshalAs(UnmanagedType.Interface)] IABrBRep brep, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl oldTopoID, [MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl newTopoID, [In, MarshalAs(UnmanagedType.LPArray, SizeConst = (int)0x10)] double[] transForm, [In] double scaleBy = 1d, [In] int eWeightClass = 0);

		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x1c)]
		public virtual extern void GetSharedEntitiesBetBodies([MarshalAs(UnmanagedType.Interface)] out IAnsUINTColl piEntities);

		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x1d)]
		public virtual extern void DeleteBody([In] uint ulTopoId);

		[DispIdAttribute((int)0x1e), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void ReverseEdgeCellForCellUses([In, MarshalAs(UnmanagedType.Interface)] IAnsIDispColl edgeCellUses);

		[DispIdAttribute((int)0x1f), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void validateFaceLoopsOrientation(uint faceId, uint edgeId, int bIsOpposedToEdge, out int direction);

		[DispIdAttribute((int)0x20), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern double GetFacetMemoryUsage();

		/// <summary>
		/// numFaults goes in and out by reference, so its value on return can differ from the one
		/// passed in. faults and faultyEntities come back as raw native pointers that callers read
		/// with Marshal methods, and the native side sets their layout and lifetime.
		/// </summary>
		[DispIdAttribute((int)0x22), MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void ValidateBRep([In, Out] ref int numFaults, out IntPtr faults, out IntPtr faultyEntities);

		/// <summary>
		/// Id is the only property here with a setter, and both accessors share DispId 0x24, as a
		/// COM property get and put pair does.
		/// </summary>
		[DispIdAttribute((int)0x24)]
		public virtual extern uint Id
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute((int)0x24)]
			get;

			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute((int)0x24)]
			[param: In]
			set;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x25)]
		public virtual extern int DoesContainAnyVolume();

		/// <summary>
		/// Comes back as a raw IntPtr, so the caller must know the native type it points to.
		/// </summary>
		[DispIdAttribute((int)0x26)]
		public virtual extern IntPtr BodiesType
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispIdAttribute((int)0x26)]
			get;
		}

		[MethodImplAttribute(MethodImplOptions.InternalCall), DispIdAttribute((int)0x27)]
		public virtual extern void ResetBodyTypeCached();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispIdAttribute((int)0x28)]
		public virtual extern IABrTopoUse get_TopoUse([In] uint useId);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispIdAttribute((int)0x29)]
		public virtual extern IABrTopoFrame get_TopoFrame([In] uint frameId);

		/// <summary>
		/// Returns IAnsBRepCreatorCOM, an interface distinct from the IABrBRepCreator that this
		/// class also implements.
		/// </summary>
		[DispIdAttribute((int)0x2a)]
		public virtual extern IAnsBRepCreatorCOM BrepCreator
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispIdAttribute((int)0x2a)]
			get;
		}

		/// <summary>
		/// The IABrBRepCreator members from here on carry no DispId. iArray and dArray are LPArray
		/// parameters, so only the address of their first element crosses, iSizeIntArray and
		/// iSizeDblArray tell the native side how many elements to read, and these sizes should not
		/// exceed the array lengths.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoCell([In] eABrTopoType eType, [In] int iSizeIntArray, [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray, [In] int iSizeDblArray, [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

		/// <summary>
		/// Omitting isCellActive passes 1, and the new frame comes back through piTopoFrame.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoFrame([In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParent, [In] eABrFrameClass eClass, [MarshalAs(UnmanagedType.Interface)] out IABrTopoFrame piTopoFrame, [In] int isCellActive = 1);

		/// <summary>
		/// piParent, piChild and piFrame have the types that CreateTopoCell and CreateTopoFrame
		/// return, bOrientation is an int flag, and isCellActive defaults to 1 as in
		/// CreateTopoFrame.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoUse([In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piParent, [In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piChild, [In, MarshalAs(UnmanagedType.Interface)] IABrTopoFrame piFrame, [In] int bOrientation, [In] eABrUseClass eClass, [MarshalAs(UnmanagedType.Interface)] out IABrTopoUse piTopoUse, [In] int isCellActive = 1);

		/// <summary>
		/// Omitting the argument passes kABrBRepDoneDefault.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void Done([In] eABrBRepDoneOptions doneOptions = eABrBRepDoneOptions.kABrBRepDoneDefault);

		/// <summary>
		/// Uses the same array-and-size convention as CreateTopoCell but takes no evaluator.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoCellFromData([In] eABrTopoType eType, [In] int iSizeIntArray, [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray, [In] int iSizeDblArray, [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

		/// <summary>
		/// Works like CreateTopoCell with an explicit ulTopoId added after eType.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoCell2([In] eABrTopoType eType, [In] uint ulTopoId, [In] int iSizeIntArray, [In, MarshalAs(UnmanagedType.LPArray)] int[] iArray, [In] int iSizeDblArray, [In, MarshalAs(UnmanagedType.LPArray)] double[] dArray, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

		/// <summary>
		/// Unlike CreateTopoCell, iArray and dArray are ref to a single element, so callers pass
		/// ref to the first element of each array and the two size arguments give the counts.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateVirtualCell([In] eABrTopoType eType, [In] uint ulTopoId, [In] int iSizeIntArray, [In] ref int iArray, [In] int iSizeDblArray, [In] ref double dArray, [In, MarshalAs(UnmanagedType.Interface)] IABrEvaluator piEval, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void DoneVolume();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void DoneFace();

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void DoneEdge();

		/// <summary>
		/// When omitted, transform defaults to null and scaleFactor to 1, and a null transform
		/// crosses as a null interface pointer.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void CreateTopoCellFromTopoCell([In] eABrCellClass eType, [In, MarshalAs(UnmanagedType.Interface)] IABrTopoCell piInTopoCell, [MarshalAs(UnmanagedType.Interface)] out IABrTopoCell piTopoCell, [In, MarshalAs(UnmanagedType.Interface)] IAnsTransform transform = null, [In] double scaleFactor = 1d);

		/// <summary>
		/// Takes the body ids as a uint collection and returns a single uint id.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern uint CreateDisjointBody([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piBodies);

		/// <summary>
		/// ref marshals the map both ways, so the native side can fill or replace the object passed
		/// in, and the variable may hold a different wrapper afterwards.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetRefKeyMap([MarshalAs(UnmanagedType.Interface)] ref IAnsStdMapUIntToStringCOM refKeyMap);

		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern uint get_RefKeySize([In] uint topoid);

		/// <summary>
		/// pKey is an Out C-style array, so the caller allocates it with at least ulKeySize bytes
		/// for the native side to write into; get_RefKeySize returns a uint for the same topoid
		/// that can be passed as that size.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void GetRefKey([In] uint topoid, [In] uint ulKeySize, [Out, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);

		/// <summary>
		/// Mirrors GetRefKey, with ulKeySize giving how many bytes of pKey the native side reads,
		/// so it should not exceed the array length.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		public virtual extern void SetRefKey([In] uint topoid, [In] uint ulKeySize, [In, MarshalAs(UnmanagedType.LPArray)] byte[] pKey);
	}
}
