/*
 * Declares an IUnknown-based COM interface whose only member is GetHandle.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelsaFen.Adapter.Configuration.COM {
	[ComImport(), Guid("b4832296-6291-4dd6-ad2d-0f688d674ba8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenTopoFrame
	{
		/// <summary>
		/// Its slot comes from declaration order, so any new member must go after it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetHandle(IntPtr DONOTUSE);
	}
}
