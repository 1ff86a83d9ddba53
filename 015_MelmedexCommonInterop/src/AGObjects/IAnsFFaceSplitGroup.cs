/*
 * Declares the dual COM interface of one face-split group, as returned by
 * IAnsFFaceSplit.GetFaceSplitGroup. Through it, managed code reads and sets the group's split
 * type, connection mode and merge choice. It also reads counts of faces, geometry, points,
 * segments and tool surfaces, and queries error and warning flags. Hit-location groups are reached
 * either by index or as the start and end of a segment. Every member is a runtime-implemented call
 * into the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.AGObjects
{
	/// <summary>
	/// Declaration order, not DispId, fixes each vtable slot. The properties here run DispId 5, 9,
	/// 3, 4, 10, 6, so sorting them by DispId would shift slots and break vtable calls while
	/// IDispatch calls kept working.
	/// </summary>
	[ComImport]
	[Guid("bcd3b030-fbf4-478e-8965-e5d24d02c61c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFFaceSplitGroup
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Unlike IAnsFFaceSplit.getFaceSplitType, this enum is marshaled explicitly as I4 in both
		/// directions.
		/// </summary>
		[DispId(2)]
		agmTypes.ansFFaceSplitType FaceSplitType
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.I4)]
			set;
		}

		[DispId(5)]
		int NumFaces
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(9)]
		agmTypes.ansFFaceSplitConnectLocationsType ConnectLocationsBy
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.I4)]
			set;
		}

		[DispId(3)]
		int NumGeometry
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(4)]
		int NumPoints
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(10)]
		agmTypes.ansYN EdgeMergeRequired
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.I4)]
			set;
		}

		/// <summary>
		/// Expanded is a read/write 32-bit integer rather than bool, so whatever int is assigned
		/// reaches the COM setter unchanged.
		/// </summary>
		[DispId(6)]
		int Expanded
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.I4)]
			set;
		}

		[DispId(7)]
		int NumHitLocationGroups
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(8)]
		int NumSegments
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(11)]
		string ToolPlane
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(12)]
		int NumToolSurface
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		/// <summary>
		/// These text and flag queries take no arguments and return a BSTR or a raw 32-bit int,
		/// leaving any interpretation of the value to the caller.
		/// </summary>
		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGroupHeaderText();

		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int HasErrors();

		[DispId(203)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int HasWarnings();

		[DispId(204)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int HasProblematicGeometry();

		/// <summary>
		/// Each of the three accessors takes a 32-bit index and wraps the returned interface
		/// pointer as IAnsFHitLocationGroup. No range check happens in managed code, so an
		/// out-of-range index surfaces only as whatever the COM side returns or throws.
		/// </summary>
		[DispId(205)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetHitLocationGroup([In][MarshalAs(UnmanagedType.I4)] int index);

		[DispId(206)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetStartHitLocationGroupAtSegment([In][MarshalAs(UnmanagedType.I4)] int index);

		[DispId(207)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFHitLocationGroup GetEndHitLocationGroupAtSegment([In][MarshalAs(UnmanagedType.I4)] int index);
	}
}
