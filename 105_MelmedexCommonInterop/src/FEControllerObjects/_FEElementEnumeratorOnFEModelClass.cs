/*
 * Wraps a COM enumerator over a model's elements that also keeps include and exclude lists keyed
 * by attribute class and id. Init takes the model, Reset and Next walk it, and the list methods
 * come in add, remove and clear-all groups.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("1b28d4f1-14c4-4ee5-af92-b50f232c387b")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementEnumeratorOnFEModelClass : IFEElementEnumeratorOnFEModel, IFEElementEnumerator
	{
		[DispId(1)]
		public virtual extern void Reset();

		[DispId(2)]
		public virtual extern IFEElement Next { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(3)]
		public virtual extern void Init([MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

		/// <summary>
		/// Each add or remove names an entry by the pair of attribute class and integer id, and the
		/// matching remove takes the same pair.
		/// </summary>
		[DispId(4)]
		public virtual extern void AddToIncludedAttributes(_eAttribute attClass, int attId);

		[DispId(5)]
		public virtual extern void RemoveFromIncludedAttributes(_eAttribute attClass, int attId);

		/// <summary>
		/// Clears every included entry in one call, with no arguments.
		/// </summary>
		[DispId(6)]
		public virtual extern void ClearAllIncludedAttributes();

		[DispId(7)]
		public virtual extern void AddToExcludedAttributes(_eAttribute attClass, int attId);

		[DispId(8)]
		public virtual extern void RemoveFromExcludedAttributes(_eAttribute attClass, int attId);

		[DispId(9)]
		public virtual extern void ClearAllExcludedAttributes();

		/// <summary>
		/// These explicit members share DispIds 1 and 2 with the public Reset and Next.
		/// </summary>
		[DispId(1)]
		extern void IFEElementEnumerator.Reset();

		[DispId(2)]
		extern IFEElement IFEElementEnumerator.Next { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
