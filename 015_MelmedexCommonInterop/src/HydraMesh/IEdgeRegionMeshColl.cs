/*
 * Declares the early-bound .NET view of a native COM collection of edge-region meshes keyed by
 * uint id, bound through the Guid below. IterReset, IterNext, IsIterValid and CurrentItem walk the
 * items by a cursor, and the item getters return interface pointers that the runtime wraps.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("11D39BC5-4BA7-4293-BD4B-A50FD647DB86")]
public interface IEdgeRegionMeshColl : IBaseMeshColl
{
   #region Methods

   /// <summary>
   /// The order of these declarations, not their DispIds, sets each member's vtable slot for
   /// early-bound calls, so reordering them sends calls to the wrong native methods.
   /// </summary>
   [DispId(1)]
	void Count(
		/* [Out] */ out uint iNumItems);

	[DispId(2)]
	void Remove(
		/* [In] */ uint id);

	[DispId(3)]
	void Clear();

	[DispId(4)]
	void IterReset();

	[DispId(5)]
	void IterNext();

	[DispId(6)]
	void IsIterValid(
		/* [Out] */ out int isValid);

	[DispId(7)]
	void IdList(
		/* [Out] */ [MarshalAs(UnmanagedType.Interface)] 
		out IAnsUINTColl idList);

	[DispId(8)]
	void DoesIdExist(
		/* [In]  */ uint id,
		/* [Out] */ out int isExist);

	[DispId(10)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IEdgeRegionMesh ItemById(
		/* [In] */ uint id);

	[DispId(11)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IEdgeRegionMesh CurrentItem();

	[DispId(12)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IEdgeRegionMesh ItemAtIndex(
		/* [In] */ uint index);

	[DispId(13)]
	void Insert(
		/* [In]  */ [MarshalAs(UnmanagedType.Interface)] IEdgeRegionMesh ptrRegMesh);

	#endregion Methods

} // end interface IEdgeRegionMeshColl
