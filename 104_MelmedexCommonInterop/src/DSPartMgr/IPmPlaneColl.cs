/*
 * Declares a COM dual interface over a collection of planes, with a count, indexed access, an
 * enumerator handle, and methods to add, remove, clear and merge in another collection.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("eb81c8da-7dd9-4517-9f8e-b23f80603249")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmPlaneColl
	{
		uint Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId 0 makes this the default member for late-bound callers, and the index is an
		/// unsigned number.
		/// </summary>
		[DispId(0)]
		IPmPlane this[[In] uint planeNum]
		{
			[DispId(0)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// This is marshaled as a bare IUnknown, so callers get an untyped object back.
		/// </summary>
		object _NewEnum
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][MarshalAs(UnmanagedType.Interface)] IPmPlane plane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In][MarshalAs(UnmanagedType.Interface)] IPmPlane plane);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddColl([In][MarshalAs(UnmanagedType.Interface)] IPmPlaneColl planeColl);
	}
}
