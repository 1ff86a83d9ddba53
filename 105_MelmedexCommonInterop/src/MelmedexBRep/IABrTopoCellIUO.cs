/*
 * Calls on a topology cell go straight through IUnknown vtable slots in declaration order, so
 * reordering members would invoke the wrong native function.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("e296d250-0f06-461a-94db-24682701c49f")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrTopoCellIUO
{
	/// <summary>
	/// Each ref float passes a single address; to hand over a buffer, pass a reference to its first
	/// element.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void ProximityTest([In][MarshalAs(UnmanagedType.Interface)] IABrTopoCellIUO piOther, [In] uint ulFlags, [In] double dDistMax, [In] double dDistMin, [In] ref float pThisVertexList, [In] ref float pThisBox, [In] ref float pOtherVertexList, [In] ref float pOtherBox);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetVertexList(out uint pVertList);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void SetIsMarked([In] int bIsMarked);

	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetIsMarked(out int pbIsMarked);

	/// <summary>
	/// The caller allocates both arrays, each with at least three elements, and the native side
	/// writes into them.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	void GetRangeBox([Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dMin, [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dMax);
}
