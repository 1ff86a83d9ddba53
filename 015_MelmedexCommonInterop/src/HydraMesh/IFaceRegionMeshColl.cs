/*
 * Declares the face-region counterpart of the edge-region mesh collection: the same uint-keyed
 * members in the same order, typed to IFaceRegionMesh and bound by its own Guid.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.HydraMesh;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("A1D0A774-36FA-424B-B489-5D6508CD833B")]
public interface IFaceRegionMeshColl : IBaseMeshColl
{
   #region Methods

   /// <summary>
   /// Count and the two flag queries return through out parameters, while ItemById, CurrentItem and
   /// ItemAtIndex return their results, which the marshaler builds from the native trailing out
   /// pointer.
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
	IFaceRegionMesh ItemById(
		/* [In] */ uint id);

	[DispId(11)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IFaceRegionMesh CurrentItem();

	[DispId(12)]
	[return: MarshalAs(UnmanagedType.Interface)]
	IFaceRegionMesh ItemAtIndex(
		/* [In] */ uint index);

	[DispId(13)]
	void Insert(
		/* [In]  */ [MarshalAs(UnmanagedType.Interface)] IFaceRegionMesh ptrRegMesh);

	#endregion Methods

} // end interface IFaceRegionMeshColl
