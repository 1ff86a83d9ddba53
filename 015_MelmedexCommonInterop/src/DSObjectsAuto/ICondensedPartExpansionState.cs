/*
 * Declares an IUnknown-only COM interface with two bool get/put properties, Displacement and
 * Stress. Calls go through the vtable, so the declaration order of the accessors, not their
 * DispIds, decides which native slot is called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("fa576543-94ea-4fd1-a1cc-89ab667474a3"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICondensedPartExpansionState
	{
		[DispId(1)]
		bool Displacement
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(2)]
		bool Stress
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}
	}
}
