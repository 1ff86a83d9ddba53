/*
 * Declares an IUnknown-only enumerator over file items, with no IDispatch and no DispIds, so
 * declaration order alone binds each call.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("848c9c07-d30a-4c07-bcf9-2ce736dfd15d")]
	public interface IWBFileEnum
	{
		/// <summary>
		/// Without PreserveSig, a failure HRESULT throws and a success code such as S_FALSE is
		/// dropped, so pceltFetched alone shows how many items came back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Next([In] uint celt, [Out, MarshalAs(UnmanagedType.Interface)] out IWBFileItem rgelt, out uint pceltFetched);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Skip([In] uint celt);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reset();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IWBFileEnum ppenum);
	}
}
