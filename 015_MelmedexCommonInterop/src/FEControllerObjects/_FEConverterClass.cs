/*
 * Declares a COM-imported class whose Guid serves as its CLSID, so constructing it asks COM for
 * the native object, and each extern call is forwarded to that object's IFEConverter
 * implementation.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[Guid("648cdf33-8548-4bf2-9c8c-8d3d123db7d9")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _FEConverterClass : IFEConverter
	{
		/// <summary>
		/// ref int hands native code the address of the caller's int rather than a copy, and
		/// pplNodesOut crosses as a raw pointer value with no marshalling.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void ReorderNodes([In] int eSourceTypeIn, [In] int eSourceTypeOut, [In] int lElementType, [In] int lNumNodes, [In] ref int plNodesIn, [Out] IntPtr pplNodesOut);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void GetDegenerateShape([In] int lElementTypeIn, [In] int lNumNodes, [In] ref int plNodesIn, out int plElementTypeOut);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual extern void ReformatNodes([In] int lShapeIn, [In] int lShapeOut, [In] ref int plNodesIn, [Out] IntPtr pplNodesOut);
	}
}
