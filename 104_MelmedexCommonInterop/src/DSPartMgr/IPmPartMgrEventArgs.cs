/*
 * Describes a COM dual interface that carries progress reports: an overall progress count, a
 * per-phase progress count, a text message and an assembly reference, each readable and writable.
 * Each getter and its setter share one DispId, so late-bound callers using IDispatch and
 * early-bound vtable callers reach the same member.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSPartMgr
{
	[Guid("43517795-ee42-4cef-a284-83ea56956478")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IPmPartMgrEventArgs
	{
		[DispId(1)]
		uint TotalProgress
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		uint PhaseProgress
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The string is marshaled as a BSTR in both directions.
		/// </summary>
		[DispId(3)]
		string Message
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(3)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(4)]
		IPmAssembly Assembly
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[DispId(4)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
