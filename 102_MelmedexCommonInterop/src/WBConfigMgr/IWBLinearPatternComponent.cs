/*
 * Carries three read-write values on a dual COM interface: an int Instances count, an IAnsXYZ
 * direction and a double distance. Each property can be reached through the vtable or late-bound
 * through IDispatch by its DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("faadf793-ca46-48ff-bde8-cf0186042d68")]
	public interface IWBLinearPatternComponent
	{
		[DispId(1)]
		int Instances { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: System.Runtime.InteropServices.In] set; }

		/// <summary>
		/// Direction is marshalled as a COM interface pointer in both directions, unlike the plain
		/// int and double properties.
		/// </summary>
		[DispId(2)]
		IAnsXYZ Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(3)]
		double Distance { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: System.Runtime.InteropServices.In] set; }
	}
}
