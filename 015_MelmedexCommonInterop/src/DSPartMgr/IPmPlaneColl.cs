/*
 * Wraps a COM collection of IPmPlane objects that can be counted, indexed, enumerated, added to,
 * removed from, cleared and merged with another collection.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSPartMgr
{
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("492710B2-16ED-4277-9CF2-EFD1A5DF455D")]
	[ComImport]
	public interface IPmPlaneColl
	{
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this indexer the default member, so late-bound callers can index the
		/// collection without naming the property.
		/// </summary>
		[DispId(0)]
		IPmPlane this[[In] uint uiPlaneNum]
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Comes back as an untyped IUnknown object, so callers must cast it to the enumerator
		/// interface they expect.
		/// </summary>
		object _NewEnum
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IPmPlane piPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmPlane piPlane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddColl([In][MarshalAs(UnmanagedType.Interface)] IPmPlaneColl piPlaneColl);
	}
}
