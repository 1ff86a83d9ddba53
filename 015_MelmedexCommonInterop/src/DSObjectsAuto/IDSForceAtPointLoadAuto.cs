/*
 * Declares a small dual COM interface for a force-at-point load object that carries only identity
 * and hierarchy members. Unlike the other interfaces here, ID and Name are marshaled as VARIANTs,
 * so callers receive whatever boxed type the component places in the variant and must check it
 * before casting.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("8069a502-2d9e-4619-9157-8db503a2caa3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport()]
	public interface IDSForceAtPointLoadAuto
	{
		[DispId(1)] object ID { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }
		[DispId(2)] object Name { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.Struct)] set; }
		[DispId(3)] int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(4)] object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(5)] object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}
}
