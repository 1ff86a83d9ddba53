/*
 * Declares an IUnknown-based COM interface whose only member is GetHandle.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelsaFen.Adapter.Configuration.COM {
	[ComImport(), Guid("e1980338-b522-437d-87cd-528df0e9de3f"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMelvirenTopoUse
	{
		/// <summary>
		/// Its slot comes from declaration order, so any new member must go after it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetHandle(IntPtr DONOTUSE);
	}
}
