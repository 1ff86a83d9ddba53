/*
 * Declares managed views of COM interfaces so .NET code can call into an unmanaged kernel. Three
 * enumerators step through fault collections, repair results and entity records. Three dual
 * collection interfaces expose Count, a default indexer, Add and Clear over those same item types.
 * A fault item returns two entity-data collections for its loop edges, and a repair result returns
 * two more, so entity records are reached either through those properties or by enumeration. No
 * member has a body, because the runtime forwards each call to the native object.
 */
namespace Melmedex.Common.Interop.WBKernel
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport with this Guid makes the runtime wrap a native object and query it for this
	/// interface ID. InterfaceIsIUnknown binds calls straight to vtable slots after IUnknown's
	/// three, so the order of these four methods must match the native layout or calls land on the
	/// wrong function.
	/// </summary>
	[ComImport]
	[Guid("60422917-BD1D-4F57-9F11-9D3528C98F91")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsEnumVFaultCollections {
		/// <summary>
		/// pdVals receives a single interface pointer, so callers ask for one item at a time and
		/// read pcFetched to learn whether an item actually came back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint ulNum,
			[MarshalAs(UnmanagedType.Interface)] out IAnsVFaultCollection pdVals,
			out uint pcFetched);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumVFaultCollections ppEnumVRepairResults);
	}
	
	/// <summary>
	/// Has the same four-method enumerator shape as the fault enumerator, here over repair results;
	/// slot order matters in the same way.
	/// </summary>
	[ComImport]
	[Guid("B9D5308A-ED10-4FAA-A15F-9338D19624E5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsEnumVRepairResults {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint ulNum,
			[MarshalAs(UnmanagedType.Interface)] out IAnsVRepairResult pdVals,
			out uint pcFetched);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumVRepairResults ppEnumVRepairResults);
	}
	
	/// <summary>
	/// Has the same enumerator shape again, yielding entity records, which are also what the
	/// collection properties below hold.
	/// </summary>
	[ComImport]
	[Guid("BCB28C73-18AE-402D-8A6E-12F3FF03B0C8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnsEnumWBKernelEntityDatas {
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Next(
			[In] uint ulNum,
			[MarshalAs(UnmanagedType.Interface)] out IAnsWBKernelEntityData pdVals,
			out uint pcFetched);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Skip([In] uint ulNum);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Reset();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clone([MarshalAs(UnmanagedType.Interface)] out IAnsEnumWBKernelEntityDatas ppEnumVRepairEntityDatas);
	}
	
	/// <summary>
	/// InterfaceIsDual lets the object be called through its vtable or late-bound through IDispatch
	/// by the DispId values, so each DispId must stay paired with its member and declaration order
	/// must still match the native layout.
	/// </summary>
	[ComImport]
	[Guid("80D63FF5-7560-4EC8-BCEA-E7ABE7C799B3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVFaultCollection {
		[DispId(1)]
		eFaultType FaultType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(2)]
		uint Entity
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		
		[DispId(3)]
		double Width
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		
		/// <summary>
		/// Each loop-edge property returns an entity-data collection that callers read through its
		/// Count and indexer.
		/// </summary>
		[DispId(4)]
		IAnsWBKernelEntityDataColl FirstLoopEdges
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(5)]
		IAnsWBKernelEntityDataColl SecondLoopEdges
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// MergeEdges is the only property in this file with a setter, making it the one value on
		/// any of these items that managed code can change.
		/// </summary>
		[DispId(6)]
		bool MergeEdges
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: In]
			set;
		}
		
	}
	
	/// <summary>
	/// Count and the uint indexer together let managed code walk the items with an ordinary loop,
	/// while Add and Clear change the native collection in place.
	/// </summary>
	[ComImport]
	[Guid("50474B0C-F617-466D-A06E-BDD83B08A9B0")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVFaultCollectionColl {
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		/// <summary>
		/// DispId 0 marks the indexer as the default member, so late-bound clients can index the
		/// collection directly; being a uint, the index cannot express negative positions.
		/// </summary>
		[DispId(0)]
		IAnsVFaultCollection this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsVFaultCollection piParam);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}
	
	/// <summary>
	/// A repair result pairs an operation type with two entity-data collections, OldEntities and
	/// NewEntities, both read-only from this side.
	/// </summary>
	[ComImport]
	[Guid("2ECB2F42-96F3-43F1-A3CE-5086DC724051")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVRepairResult {
		[DispId(1)]
		WBKernelTopoOperationTypes ResultOperationType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(2)]
		IAnsWBKernelEntityDataColl OldEntities
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[DispId(3)]
		IAnsWBKernelEntityDataColl NewEntities
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
	}
	
	[ComImport]
	[Guid("E59AA00D-584E-4C17-B104-36D92920B010")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsVRepairResultColl {
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(0)]
		IAnsVRepairResult this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsVRepairResult piParam);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}
	
	/// <summary>
	/// Each entity record exposes only getters, two numeric IDs plus family and geometry-type enum
	/// values, so managed code can read these records but not alter them.
	/// </summary>
	[ComImport]
	[Guid("2246A1EE-5F58-4DAA-B295-3DA0E381FF9C")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWBKernelEntityData {
		[DispId(1)]
		uint PartId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(2)]
		uint RefId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		
		[DispId(3)]
		ReferenceFamilyLabelEquivalent Family
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		
		[DispId(4)]
		ReferenceGeometryTypeEquivalent GeomType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
		
	}
	
	/// <summary>
	/// Has the same collection shape as the other two collection interfaces; instances come back
	/// from the fault and repair-result properties above.
	/// </summary>
	[ComImport]
	[Guid("C74948C7-40B1-49E0-9DB7-9F0811E9D3DB")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsWBKernelEntityDataColl {
		[DispId(1)]
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		
		[DispId(0)]
		IAnsWBKernelEntityData this[[In] uint lNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Add([In] [MarshalAs(UnmanagedType.Interface)] IAnsWBKernelEntityData piParam);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();
	}
}
