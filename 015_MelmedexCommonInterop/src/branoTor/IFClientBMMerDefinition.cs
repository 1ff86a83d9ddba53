/*
 * Gives .NET code a dual COM interface with a settable name, a read-only integer feature type and
 * the host as an IDispatch object, using the same DispIds 1, 101 and 102 as its sibling
 * interfaces.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.branoTor
{
	#region Interface IFClientBMMerDefinition

	[ComImport]
	[Guid("94602158-c7bf-464d-b234-42ae0d41228e")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IFClientBMMerDefinition
	{	
		[DispId(1)]
		string Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] get; [DispId(1)] [param: In,MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(101)]
		int			FeatureType			{	[return: MarshalAs(UnmanagedType.I4)]	[DispId(101)]	get;	}
		[DispId(102)]
		object		Host				{	[return: MarshalAs(UnmanagedType.IDispatch)]	[DispId(102)]	get;	}

	}

	#endregion // Interface IFClientBMMerDefinition
}
