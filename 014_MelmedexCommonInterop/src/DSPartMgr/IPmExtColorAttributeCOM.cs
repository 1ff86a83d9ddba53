/*
 * Describes a native colour attribute that has a BSTR name, a collection of topology IDs and an
 * RGB colour. The colour is readable either in one GetColor call or through the separate Red,
 * Green and Blue properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	using Melmedex.Common.Interop.AnsCoreObjects;

	/// <summary>
	/// Because the interface is dual, early-bound callers use vtable slots in declaration order,
	/// while late-bound callers use the DispIds. Both must stay consistent with the native object.
	/// </summary>
	[ComImport]
	[Guid("6d700cbc-beec-4596-a890-ec1a82436f9d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmExtColorAttributeCOM
	{
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		IAnsUINTColl TopoIds
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Each channel arrives as a byte from 0 to 255. This returns the same three values as the
		/// Red, Green and Blue properties in a single cross-boundary call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void GetColor(
			out byte pucRed, 
			out byte pucGreen, 
			out byte pucBlue);

		[DispId(4)]
		byte Red
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
 
		[DispId(5)]
		byte Green
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}
 
		[DispId(6)]
		byte Blue
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
	}
}
