/*
 * A virtual cell is queried through vtable-only COM calls, and every result comes back in out
 * parameters. Cells and virtual cells come back as separate collections, each with its own count
 * method. The interface also reports a suppression flag, the original boundary edges and vertices
 * for a given cell id, and a lost-edge count.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.MelmedexBRep;

[ComImport]
[Guid("18cd643b-b391-400c-aaa0-a0c29d25a201")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IABrVirtualCell
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1)]
	void GetCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(2)]
	void GetNumCells(out int numCells);

	/// <summary>
	/// The suppressed flag arrives as an int, so test it for nonzero rather than for one.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(3)]
	void GetIsSuppressed(out int bIsSuppressed);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(4)]
	void GetNumVCells(out int numVCells);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(5)]
	void GetVirtualCells([MarshalAs(UnmanagedType.Interface)] out IABrTopoCellColl ppiColl);

	/// <summary>
	/// One call returns two collections for the given cell id, edges first and vertices second.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(6)]
	void GetOriginalBoundary([In] uint cId, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiEdges, [MarshalAs(UnmanagedType.Interface)] out IAnsVARIANTColl ppiVertices);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(7)]
	void GetNoLostEdges(out uint nLost);
}
