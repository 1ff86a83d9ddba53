/*
 * Declares a dual COM interface for an object that holds a parameter set. It exposes a read-only
 * version number, a settable set identifier and the set as settable XML text, and it writes itself
 * to or reads itself back from a multiplatform stream. Its strings cross as BSTRs.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
	[ComImport]
	[Guid("865d47cf-86f6-453a-b451-39e79494d34d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAQWAParameterSetItfHolder
	{
		[DispId(1)]
		int Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		string ParameterSetId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Save and Resume take the same stream interface, so one writes what the other reads.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void Save([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Resume([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		[DispId(5)]
		string ParameterSetXML
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
