/*
 * Exposes a dual COM interface with a settable name, a read-only integer feature type and the host
 * as an IDispatch object, bound by vtable order or by DispId.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
	#region Interface IFClientBMHubBody

	[ComImport]
	[Guid("981eac0f-55a1-4ca3-b503-f598ae8dcbf3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFClientBMHubBody
	{
		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [DispId(1)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(101)]
		int			FeatureType			{	[return: MarshalAs(UnmanagedType.I4)]	[DispId(101)]	get;	}
		[DispId(102)]
		object		Host				{	[return: MarshalAs(UnmanagedType.IDispatch)]	[DispId(102)]	get;	}
	}

	#endregion // Interface IFClientBMHubBody
}
