/*
 * Describes the dual COM interface IABrBRep so managed code can call a native object through it.
 * Properties hand back wrapped objects such as IABrSurfaceBodyColl, IAnsBoundingBox and IABrBRep,
 * and methods take uint ids, int dimensions and coordinates. Arrays cross in three forms: a ref to
 * one element, a fixed-size LPArray or a raw nint pointer. Several results return through out
 * parameters. Every member is forwarded by the runtime, and a failing HRESULT becomes an
 * exception.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
	/// <summary>
	/// Vtable slots follow the order of the members below, not their DispIds. Inserting, removing
	/// or reordering a member shifts every later slot and breaks early-bound calls even where
	/// DispIds stay the same.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("a1645979-80f6-4cdd-befa-9d4ef9ad9d40")]
	[global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
	[global::System.Runtime.InteropServices.ComImport()]
	public interface IABrBRep
	{
		/// <summary>
		/// Each property repeats its DispId on the accessor. A null interface pointer from the
		/// native getter comes back as null.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(1)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrSurfaceBodyColl Bodies {[global::System.Runtime.InteropServices.DispId(1)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

		[global::System.Runtime.InteropServices.DispId(2)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrTopoUse TopCellUse {[global::System.Runtime.InteropServices.DispId(2)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

		/// <summary>
		/// The returned pointer is wrapped as IABrTopoCell. A native failure arrives as an
		/// exception, not as a null return.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(3)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrTopoCell get_Cell([global::System.Runtime.InteropServices.In] global::System.UInt32 ulTopoId);

		/// <summary>
		/// iDim is a signed Int32, the same type as lDim in GetTopoIdClosestToPoint, while the ids
		/// elsewhere are unsigned.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(4)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrTopoCellColl get_Cells([global::System.Runtime.InteropServices.In] global::System.Int32 iDim);

		[global::System.Runtime.InteropServices.DispId(5)]
		double Volume {[global::System.Runtime.InteropServices.DispId(5)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;}

		/// <summary>
		/// dScaleFactor is passed by value, and this declaration applies no range check, so zero or
		/// negative values reach the native code as given.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(6)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ScaleBy([global::System.Runtime.InteropServices.In] double dScaleFactor);

		[global::System.Runtime.InteropServices.DispId(7)]
		global::Melmedex.Common.Interop.AnsCoreObjects.IAnsBoundingBox RangeBox {[global::System.Runtime.InteropServices.DispId(7)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

		/// <summary>
		/// piExporter is marshaled as a plain IUnknown pointer, so any COM object or runtime
		/// wrapper fits the parameter type.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(8)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Export([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piExporter, [global::System.Runtime.InteropServices.In] global::System.UInt32 bId);

		/// <summary>
		/// entityArray is a ref to a single UInt32, so the marshaler passes the address of that one
		/// value. A caller holding a uint[] can hand it over only as ref of its first element,
		/// together with the count nEntities.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(9)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ExportEntities([global::System.Runtime.InteropServices.In] global::System.Int32 nEntities, [global::System.Runtime.InteropServices.In] ref global::System.UInt32 entityArray, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piExporter);

		/// <summary>
		/// Mirrors ExportEntities. Export takes the exporter first, while these two take it last.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(10)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ExportBodies([global::System.Runtime.InteropServices.In] global::System.Int32 nBodies, [global::System.Runtime.InteropServices.In] ref global::System.UInt32 bodyArray, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piExporter);

		/// <summary>
		/// Detail's type eABrBRepDetail lives in the MelmedexBRepTypes namespace, not in
		/// MelmedexBRep.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(11)]
		global::Melmedex.Common.Interop.MelmedexBRepTypes.eABrBRepDetail Detail {[global::System.Runtime.InteropServices.DispId(11)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;}

		/// <summary>
		/// Typed as object and marshaled as IDispatch. Callers either cast it to an interface,
		/// which triggers QueryInterface, or call it late-bound.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(12)]
		object VirtualTopology {[global::System.Runtime.InteropServices.DispId(12)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
			get;}

		/// <summary>
		/// The point is given as three separate doubles. The uint id is the method's return value
		/// because the HRESULT is turned into an exception rather than returned.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(13)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		uint GetTopoIdClosestToPoint([global::System.Runtime.InteropServices.In] double xx, [global::System.Runtime.InteropServices.In] double yy, [global::System.Runtime.InteropServices.In] double zz, [global::System.Runtime.InteropServices.In] global::System.Int32 lDim);

		/// <summary>
		/// dPointInSpace, dPointClosestOnEntity, dnormal and uv are each declared as a single
		/// double. surf is a ref to one uint that the parameter list pairs with the count n_surf,
		/// and td crosses as IUnknown.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(14)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ProjectPointOnGeom([global::System.Runtime.InteropServices.In] ref double dPointInSpace, [global::System.Runtime.InteropServices.In] int dim, [global::System.Runtime.InteropServices.In] int no_chk_bnd, [global::System.Runtime.InteropServices.In] int use_uv_guess, [global::System.Runtime.InteropServices.In] int n_surf, [global::System.Runtime.InteropServices.In] ref uint surf, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] object td, out double dPointClosestOnEntity, out double dnormal, out double uv, out int nums, out uint lTopoIdOfEntity);

		/// <summary>
		/// uv is marshaled as a C-style array pointer whose declared length is two doubles. loc and
		/// dnormal are single out doubles.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(15)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void EvaluateNormal([global::System.Runtime.InteropServices.In] uint cell_id, [global::System.Runtime.InteropServices.In] int dim, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 2)] double[] uv, out double loc, out double dnormal);

		/// <summary>
		/// The cell arrives as a bare IUnknown in an object and is picked by the same cell_id and
		/// dim pair that EvaluateNormal takes.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Get_pcCell([global::System.Runtime.InteropServices.In] uint cell_id, [global::System.Runtime.InteropServices.In] int dim, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pcCell_out);

		/// <summary>
		/// The length is returned through the out parameter; the method itself returns nothing.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(17)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void MaxLengthOfIsoline([global::System.Runtime.InteropServices.In] uint cell_id, [global::System.Runtime.InteropServices.In] int const_idx, out double length);

		/// <summary>
		/// Each read of Copy calls the native getter again, because no result is cached on the
		/// managed side.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(18)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrBRep Copy {[global::System.Runtime.InteropServices.DispId(18)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

		/// <summary>
		/// An int, not a bool, so callers do the comparison themselves. The same holds for
		/// DoesContainAnyVolume and the int flags bIsOpposedToEdge, no_chk_bnd and use_uv_guess.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(19)]
		int IsComplete {[global::System.Runtime.InteropServices.DispId(19)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;}

		/// <summary>
		/// EditorBrowsable Never only hides Load and Save from IntelliSense; both stay public and
		/// callable.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(20)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		void Load();

		[global::System.Runtime.InteropServices.DispId(21)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		void Save(global::System.Int32 fSameAsLoad);

		/// <summary>
		/// uiTopoId carries no [In], unlike most parameters here, but for a by-value uint that
		/// makes no difference to marshaling.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(22)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl GetOwningBodyIds(uint uiTopoId);

		/// <summary>
		/// BodyIds and GetOwningBodyIds both return IAnsUINTColl holding values of the uint type
		/// that DeleteBody and get_Cell take.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(23)]
		global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl BodyIds {[global::System.Runtime.InteropServices.DispId(23)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

		/// <summary>
		/// bodiesArray is a raw nint, so the runtime does not manage it; the caller must keep that
		/// memory valid for the call, with numBodies as its count. transForm is a 16-double
		/// LPArray. scaleBy and eWeightClass are optional, so a call that passes only the first six
		/// arguments sends 1 and 0. The old and new ids come back as two IAnsUINTColl objects.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(25)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CopyBodiesToBrep([global::System.Runtime.InteropServices.In] int numBodies, [global::System.Runtime.InteropServices.In] nint bodiesArray, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IABrBRep brep, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl oldTopoID, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl newTopoID, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 16)] double[] transForm, [global::System.Runtime.InteropServices.In] double scaleBy = 1, [global::System.Runtime.InteropServices.In] int eWeightClass = 0);

		/// <summary>
		/// Takes no input, and the callee hands the collection back through the out parameter.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(28)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void GetSharedEntitiesBetBodies([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piEntities);

		/// <summary>
		/// Returns nothing, so a failure can show only as an exception raised from its HRESULT.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(29)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DeleteBody([global::System.Runtime.InteropServices.In] uint ulTopoId);

		[global::System.Runtime.InteropServices.DispId(30)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ReverseEdgeCellForCellUses([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl edgeCellUses);

		/// <summary>
		/// These parameters carry no [In], but by-value uint and int arguments are input either
		/// way. direction is written back as an out int.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(31)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void validateFaceLoopsOrientation(uint faceId, uint edgeId, int bIsOpposedToEdge, out int direction);

		/// <summary>
		/// The double is the method's return value, taken from the retval slot, just as Volume's
		/// getter returns its value.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(32)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		double GetFacetMemoryUsage();

		/// <summary>
		/// numFaults is [In, Out] by ref, so the caller's value is sent and then replaced by the
		/// callee's. faults and faultyEntities return as raw nint pointers that the runtime neither
		/// wraps nor frees.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(34)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ValidateBRep([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.Out()] ref int numFaults, out nint faults, out nint faultyEntities);

		/// <summary>
		/// Id is the only property in this interface with a setter, and [In] marks the value passed
		/// to that setter as input only.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(36)]
		uint Id {[global::System.Runtime.InteropServices.DispId(36)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;[global::System.Runtime.InteropServices.DispId(36)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: global::System.Runtime.InteropServices.In]
			set;}

		[global::System.Runtime.InteropServices.DispId(37)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		int DoesContainAnyVolume();

		/// <summary>
		/// A pointer-sized nint, so its width is 4 bytes in a 32-bit process and 8 bytes in a
		/// 64-bit one.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(38)]
		nint BodiesType {[global::System.Runtime.InteropServices.DispId(38)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;}

		[global::System.Runtime.InteropServices.DispId(39)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ResetBodyTypeCached();

		/// <summary>
		/// useId is an unsigned id, and the result is wrapped as IABrTopoUse, the same type
		/// TopCellUse returns.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(40)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrTopoUse get_TopoUse([global::System.Runtime.InteropServices.In] uint useId);

		[global::System.Runtime.InteropServices.DispId(41)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Melmedex.Common.Interop.MelmedexBRep.IABrTopoFrame get_TopoFrame([global::System.Runtime.InteropServices.In] uint frameId);

		/// <summary>
		/// Each read wraps the native getter's result as IAnsBRepCreatorCOM.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(42)]
		global::Melmedex.Common.Interop.MelmedexBRep.IAnsBRepCreatorCOM BrepCreator {[global::System.Runtime.InteropServices.DispId(42)]
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
			get;}

	}

}
