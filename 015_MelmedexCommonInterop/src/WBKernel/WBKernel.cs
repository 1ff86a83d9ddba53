using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBKernel
{
#pragma warning disable 1591

	/// <summary>
	/// Runtime-callable wrapper for a native collection of kernel entity data. Instances are
	/// created through COM by this CLSID, and calls are forwarded to the native object rather than
	/// run in managed code.
	/// </summary>
	[Guid("CD515F66-AB1F-4B7F-B4BB-04AA89A00044")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _AnsWBKernelEntityDataCollClass : IAnsWBKernelEntityDataColl
	{
		// Methods:

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsWBKernelEntityData piParam);

		/// <summary>
		/// The DispIds must match the native type library, because late-bound callers resolve
		/// members by these numbers. Renumbering breaks dispatch calls while the code still
		/// compiles.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		// Properties:

		[DispId(1)]
		public virtual extern uint Count
		{
			// Count is unsigned, so a loop written as index < Count with a uint index cannot go
			// below zero. An empty collection reports 0.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId 0 is the COM default member, which lets dispatch clients index the collection
		/// directly. Indexes are unsigned, and the valid range is decided by the native collection.
		/// </summary>
		[DispId(0)]
		public virtual extern IAnsWBKernelEntityData this[[In] uint lNum]
		{
			// The returned element is marshaled as a COM interface pointer, so the caller gets a
			// wrapper around the native entity data rather than a copy.
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}

	/// <summary>
    /// Enumerates EFaultTypes.
    /// </summary>
	public enum eFaultType
    {
		/// <summary>
		/// Values are implicit, starting at 0 and counting up in declaration order. They are passed
		/// to native code as integers, so inserting or reordering entries changes what the kernel
		/// receives.
		/// </summary>
		kFaultType_Automatic,
		kFaultType_SmallEdges,
		kFaultType_Slivers,
		kFaultType_SmallFaces,
		/// <summary>
		/// Unidentified is the last value (4). A new entry added after it keeps the existing values
		/// unchanged.
		/// </summary>
		kFaultType_Unidentified,
    };

	/// <summary>
	/// Wrapper class for an enumerator over fault collections. It follows the COM enumerator
	/// pattern of Next, Skip, Reset and Clone.
	/// </summary>
	[Guid("4D1B4222-A88E-4684-8666-85EF0D23063A")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DUMMYWBCO1Class : IAnsEnumVFaultCollections
	{
		// Methods:

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Next([In] uint ulNum, [Out] [MarshalAs(UnmanagedType.Interface)] out IAnsVFaultCollection pdVals, out uint pcFetched);

		/// <summary>
		/// Skip advances the cursor by ulNum elements without returning them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Skip([In] uint ulNum);

		/// <summary>
		/// Reset moves the cursor back to the first element.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reset();

		/// <summary>
		/// Clone returns a separate enumerator. Advancing one does not move the other.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([Out] [MarshalAs(UnmanagedType.Interface)] out IAnsEnumVFaultCollections ppEnumVRepairResults);
	}

	/// <summary>
	/// Wrapper class for an enumerator over repair results, with the same Next, Skip, Reset and
	/// Clone pattern as the fault enumerator.
	/// </summary>
	[Guid("C135860D-DD36-4A57-A365-A8AE9FA5C00F")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DUMMYWBCOClass : IAnsEnumVRepairResults
	{
		// Methods:

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Next([In] uint ulNum, [Out] [MarshalAs(UnmanagedType.Interface)] out IAnsVRepairResult pdVals, out uint pcFetched);

		/// <summary>
		/// Skip advances the cursor by ulNum elements without returning them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Skip([In] uint ulNum);

		/// <summary>
		/// Reset moves the cursor back to the first element.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reset();

		/// <summary>
		/// Clone returns a separate enumerator whose position is independent of this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clone([Out] [MarshalAs(UnmanagedType.Interface)] out IAnsEnumVRepairResults ppEnumVRepairResults);
	}

	/// <summary>
	/// Wrapper for the geometry kernel object. Most queries take the part manager together with a
	/// part id and an entity reference id. Point and vector arrays are fixed at three doubles (x,
	/// y, z), and parameter ranges at two. Callers must allocate output arrays of exactly that
	/// length before the call, because native code writes into them.
	/// </summary>
	[Guid("E9EC4C85-1E90-4062-9D0A-42CEC1C637D4")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _WBKernelClass : IWBKernelDispatch
	{
		// Methods:

		/// <summary>
		/// Initialize the WBKernel object.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] int initialize);

		/// <summary>
		/// Perform the EdgeMerge capabilities on the input part using the
		/// edge Ids given in the input collection.
		/// </summary>
		/// <param name="piPartMgr">The PartMgr interface for the part</param>
		/// <param name="partId">The part Id of the part to operate on</param>
		/// <param name="piUInts">The collection of Edge Ids used for EdgeMerge</param>
		/// <returns>A collection of new part ids from the EdgeMerged</returns>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object PerformEdgeMerge([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr, [In] uint partId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piUInts);

		/// <summary>
		/// Fires fault detection algorithms on the input part.
		/// Based on user input the fault detection will either
		/// be automatic or user-defined.
		/// </summary>
		/// <param name="piPartMgr">The partmgr pointer for the part</param>
		/// <param name="partId">The part reference</param>
		/// <param name="faultType"> The type of fault user is looking for</param>
		/// <param name="piDoubles"> A collection of tolerance values by user</param>
		/// <param name="piUInts"> Any other user input</param>
		/// <param name="piFaultsStructure"> The detected faults</param> 
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void detectFaults([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr, [In] uint partId, [In] eFaultType faultType, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsDoubleColl piDoubles, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piUInts, [Out] [MarshalAs(UnmanagedType.Interface)] out IAnsVFaultCollectionColl piFaultsStructure);

		/// <summary>
		/// Fires desired repair algorithms on a given part.
		/// Requires a part and a collection of faults to work
		/// </summary>
		/// <param name="piPartMgr">The partmgr pointer of the part</param>
		/// <param name="partId"> The part ID we are working with</param> 
		/// <param name="piFaultsStructure">The list of faults with detailed information </param>
		/// <param name="piExcludeds">Collection of excluded bodies from repair</param>
		/// <param name="piActives">Collection of local bodies included in repair</param>
		/// <param name="piNamedSelections"> Collection of repaired bodies beyond local bodies (downstream) </param>
		/// <param name="ppResults">The structure of repair results collections</param>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void fixFaults([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr, [In] uint partId, [In] [MarshalAs(UnmanagedType.Interface)] IAnsVFaultCollectionColl piFaultsStructure, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piExcludeds, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piActives, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsUINTColl piNamedSelections, [Out] [MarshalAs(UnmanagedType.Interface)] out IAnsVRepairResultColl ppResults);

		/// <summary>
		///  Get the end vertex reference Ids for an edge
		/// </summary>
		/// <param name="partMgr">The partMgr pointer for the part</param>
		/// <param name="partId"> The part reference</param>
		/// <param name="faceRefId">The face reference</param>
		/// <param name="numPoints">The no: of edge points</param>
		/// <param name="startRefId">The start vertex reference Id</param>
		/// <param name="endRefId">The end vertex reference Id</param>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEdgeEndVertices([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint faceRefId, out int numPoints, out uint startRefId, out uint endRefId);

		/// <summary>
		/// Returns the tangent on an edge at the nearest sample point
		/// to the point for any given edge
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEdgeTangentAtPoint([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint edgeRefId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

		/// <summary>
		/// Returns the tangent on an edge at the nearest vertex to
		/// the point for any given edge
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetEdgeTangentAtNearestVertex([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint edgeRefId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] tangent);

		/// <summary>
		/// Returns the cylinder data
		/// for a given cylinder face
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCylinderData([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint faceRefId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] basePoint, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, out double radius);

		/// <summary>
		/// Returns the cone data
		/// for a given cone face
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetConeData([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint faceRefId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] basePoint, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] axis, out double radius, out double halfAngle, out int isExpanding);

		/// <summary>
		/// Returns the circle data for a given circle edge
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCircleData([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint edgeRefId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform piTransform, [In] double scale, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] center, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] normal, out double radius);

		/// <summary>
		/// Creates an empty box assembly.  This is used to defer object creation until after Part Management is running
		/// </summary>
		/// <param name="partMgr">The part manager object</param>
		/// <param name="assemblyName">The name to give to the assembly</param>
		/// <returns>The assembly created </returns>
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern DSPartMgr.IPmAssembly CreateEmptyBoxAssembly([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] [MarshalAs(UnmanagedType.BStr)] string assemblyName);

		/// <summary>
		/// Gets the min/max param range of a face.
		/// </summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void faceParamRange([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] uint refId, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] minParams, [Out] [MarshalAs(UnmanagedType.LPArray, SizeConst = 2)] double[] maxParams);

		/// <summary>
		/// Gets all the bodies under the part
		/// </summary>
		[DispId(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern AnsCoreObjects.IAnsUINTColl GetPartBodies([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr, [In] uint partId);

		/// <summary>
		/// Given a reference (e.g. named selection) return all topologies fall under it
		/// </summary>
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern AnsCoreObjects.IAnsUINTColl GetAllLowerTopologiesInAndAround([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr, [In] uint partId, [In] uint entityRef);

		/// <summary>
		/// Updates the Box Primitive corners with two user inputed points
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateBoxPrimitive([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point1, [In] [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point2);

		/// <summary>
		/// Computes default value for simplify/sew for for repair operation
		/// </summary>
		/// <param name="piPartMgr"> The user selected part </param>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double ComputeDefaultValuesForRepair([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr piPartMgr);

		/// <summary>
		/// Adds a new box part to an existing assembly
		/// </summary>
		/// <param name="bsPartName"> The new part name</param>
		/// <param name="partMgr"> The part manager</param>
		/// <param name="piAssembly"> The assembly that will contain the new part</param>
		/// <param name="pt1"> The first box point</param>
		/// <param name="pt2"> The second box point</param>
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern DSPartMgr.IPmPart AddBoxToAssembly([In] [MarshalAs(UnmanagedType.BStr)] string bsPartName, [In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmAssembly piAssembly, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsXYZ pt1, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsXYZ pt2);

		/// <summary>
		/// Updates the Box Primitive corners with two default input point
		/// when adding a new box part to an existing assembly
		/// </summary>
		/// <param name="partMgr"> The part manager</param>
		/// <param name="partId"> The part reference</param>
		/// <param name="point1"> The first box point</param>
		/// <param name="point2"> The second box point</param>
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateBoxPrimitiveInAssembly([In] [MarshalAs(UnmanagedType.Interface)] DSPartMgr.IPmPartMgr partMgr, [In] uint partId, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsXYZ point1, [In] [MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsXYZ point2);
	}
#pragma warning restore 1591
}
