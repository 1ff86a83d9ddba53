/*
 * Declares a read-only dual COM interface through which managed code reads a native navigator
 * event's parameter-control interface, its BSTR Axis string and the EditBoxChange flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
	[Guid("08b3aca7-b1d2-4090-b776-499d173c97de")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IWBNavigatorEventArgs
	{
		IWBParameterControl WBParamCtrl
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		string Axis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		bool EditBoxChange
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
