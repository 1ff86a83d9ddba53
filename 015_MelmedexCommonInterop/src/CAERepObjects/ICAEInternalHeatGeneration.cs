/*
 * Declares an IUnknown-based COM interface for a native internal heat generation object that holds
 * a BSTR scoping string and returns an ICAEBCScalar interface. Calls bind by vtable slot in
 * declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[ComImport]
	[Guid("82C0D3A3-CDDE-4A8E-92B0-545CCF4576BF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEInternalHeatGeneration
	{
		[DispId(1)]
		string Scoping
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCScalar getScalar();
	}
}
