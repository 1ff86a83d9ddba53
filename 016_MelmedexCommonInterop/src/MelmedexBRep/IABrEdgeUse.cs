/*
 * Declares the COM interface for an edge-use. It links an edge to a loop and exposes the partner,
 * next and previous edge-uses, so callers can step from one edge-use to another. It also reports
 * orientation flags and owning bodies.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexBRep
{
	[ComImport]
	[Guid("88a397e4-c0fd-45ef-b349-6d37e7b7e34a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IABrEdgeUse
	{
		[DispId(1)]
		IABrEdge Edge
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		IABrLoop Loop
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(3)]
		IABrEdgeUse Partner
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(4)]
		IABrEdgeUse Next
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		IABrEdgeUse Previous
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Both flags here are raw 32-bit integers rather than bool, so the caller interprets the
		/// native value.
		/// </summary>
		[DispId(6)]
		int IsOpposedToEdge
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

		[DispId(7)]
		int IsParamReversed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		/// <summary>
		/// The result is a collection, so an edge-use can report several owning bodies.
		/// </summary>
		[DispId(8)]
		IABrSurfaceBodyColl OwnerBodies
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
