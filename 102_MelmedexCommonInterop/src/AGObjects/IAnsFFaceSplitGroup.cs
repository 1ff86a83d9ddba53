/*
 * Declares the managed view of the COM dual interface that IAnsFFaceSplit.GetFaceSplitGroup hands
 * back. It exposes read-only counts, a few settable enum and int properties, and index lookups
 * that return IAnsFHitLocationGroup objects.
 */
namespace Melmedex.Common.Interop.AGObjects
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop.agmTypes;

	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("bcd3b030-fbf4-478e-8965-e5d24d02c61c")]
	public interface IAnsFFaceSplitGroup
	{
		/// <summary>
		/// Name has only a getter, so it takes one vtable slot, while FaceSplitType and the other
		/// read-write properties take two each.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}

		[DispId(2)]
		ansFFaceSplitType FaceSplitType
		{
			[DispId(2)] get;
			[DispId(2)] [param: In] set;
		}

		/// <summary>
		/// The DispIds here are not in numeric order, since 5 and 9 come before 3. Early binding
		/// follows declaration order, so sorting these members by DispId would break vtable calls
		/// even though late-bound calls would still work.
		/// </summary>
		[DispId(5)]
		int NumFaces { [DispId(5)] get; }

		[DispId(9)]
		ansFFaceSplitConnectLocationsType ConnectLocationsBy
		{
			[DispId(9)] get;
			[DispId(9)] [param: In] set;
		}

		[DispId(3)]
		int NumGeometry { [DispId(3)] get; }

		[DispId(4)]
		int NumPoints { [DispId(4)] get; }

		[DispId(10)]
		melvirenYN EdgeMergeRequired
		{
			[DispId(10)] get;
			[DispId(10)] [param: In] set;
		}

		[DispId(6)]
		int Expanded
		{
			[DispId(6)] get;
			[DispId(6)] [param: In] set;
		}

		[DispId(7)]
		int NumHitLocationGroups { [DispId(7)] get; }

		[DispId(8)]
		int NumSegments { [DispId(8)] get; }

		[DispId(11)]
		string ToolPlane
		{
			[DispId(11)] [return: MarshalAs(UnmanagedType.BStr)] get;
		}

		[DispId(12)]
		int NumToolSurface { [DispId(12)] get; }

		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGroupHeaderText();

		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int HasErrors();

		[DispId(203)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int HasWarnings();

		[DispId(204)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int HasProblematicGeometry();

		[DispId(205)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetHitLocationGroup([In] int index);

		/// <summary>
		/// The start and end lookups each take an index and return a typed wrapper, so no cast is
		/// needed, unlike with IAnsFFaceSplit.Child.
		/// </summary>
		[DispId(206)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetStartHitLocationGroupAtSegment([In] int index);

		[DispId(207)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetEndHitLocationGroupAtSegment([In] int index);
	}
}
