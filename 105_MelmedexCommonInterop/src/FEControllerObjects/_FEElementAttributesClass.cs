/*
 * Declares the managed wrapper for a COM coclass that holds an element's attribute data: an id for
 * each attribute kind, a vector for a line's third node, RBE3 weights, components and grid
 * numbers, RBE1 and RBE2 degree-of-freedom bytes, a shape value, and lookup and equality queries.
 * Every member is extern, so each call is dispatched to the COM object and no logic runs in
 * managed code. Indexed values appear as get_ and set_ method pairs that share one DispId, which
 * is how a COM indexed property is reached from C#.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// ComImport with this Guid makes a plain new expression activate the COM object by that CLSID,
	/// and FCanCreate marks the coclass as creatable.
	/// </summary>
	[Guid("bb68e2dc-c672-47ae-8c2e-25b11844c41b")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEElementAttributesClass : IFEElementAttributes
	{
		/// <summary>
		/// The pair at DispId 1 is one property indexed by attribute kind, so reads and writes for
		/// a given _eAttribute address the same stored id.
		/// </summary>
		[DispId(1)]
		public virtual extern int get_IdFor([In] _eAttribute eAttribute);

		[DispId(1)]
		public virtual extern void set_IdFor([In] _eAttribute eAttribute, [In] int lIdForKey);

		[DispId(2)]
		public virtual extern double get_Line3rdNodeVector([In] int lIndex);

		[DispId(2)]
		public virtual extern void set_Line3rdNodeVector([In] int lIndex, [In] double dLine3rdNodeVector);

		/// <summary>
		/// Read-only here; no setter is declared for the weight count.
		/// </summary>
		[DispId(3)]
		public virtual extern int NumRBE3Weights { [DispId(3)] get; }

		[DispId(4)]
		public virtual extern double get_RBE3Weights([In] int index);

		[DispId(4)]
		public virtual extern void set_RBE3Weights([In] int index, [In] double weight);

		/// <summary>
		/// The RBE3 component and grid-number pairs list the setter before the getter; the shared
		/// DispId, not declaration order, ties each pair together.
		/// </summary>
		[DispId(5)]
		public virtual extern void set_RBE3Comps([In] int index, [In] uint comp);

		[DispId(5)]
		public virtual extern uint get_RBE3Comps([In] int index);

		[DispId(6)]
		public virtual extern void set_RBE3gNum([In] int index, [In] uint num);

		[DispId(6)]
		public virtual extern uint get_RBE3gNum([In] int index);

		/// <summary>
		/// RBE2Data is a single byte property, while RBE1Data below is indexed per entry.
		/// </summary>
		[DispId(7)]
		public virtual extern byte RBE2Data { [DispId(7)] get; [param: In] [DispId(7)] set; }

		[DispId(8)]
		public virtual extern void set_RBE1Data([In] int index, [In] byte dofCode);

		[DispId(8)]
		public virtual extern byte get_RBE1Data([In] int index);

		[DispId(9)]
		public virtual extern int Shape { [DispId(9)] get; [param: In] [DispId(9)] set; }

		[DispId(10)]
		public virtual extern void InitRBE3Weights([In] int nSize);

		[DispId(11)]
		public virtual extern void InitRBE1Data([In] int nSize);

		/// <summary>
		/// UnmanagedType.Struct on an object return marshals a VARIANT, so callers receive a boxed
		/// value or COM object and must cast it themselves.
		/// </summary>
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Attribute([In] _eAttribute eAttribute, [In][MarshalAs(UnmanagedType.Interface)] IFEModel pModel);

		[DispId(13)]
		public virtual extern bool get_ContainsAttribute([In] _eAttribute eAttribute);

		[DispId(14)]
		public virtual extern bool get_ContainsAttributeId([In] _eAttribute eAttribute, [In] int id);

		/// <summary>
		/// The other attributes object crosses as an interface pointer, so any IFEElementAttributes
		/// implementation can be compared.
		/// </summary>
		[DispId(15)]
		public virtual extern bool get_IsEqual([In][MarshalAs(UnmanagedType.Interface)] IFEElementAttributes pIFEElementAttributes);
	}
}
