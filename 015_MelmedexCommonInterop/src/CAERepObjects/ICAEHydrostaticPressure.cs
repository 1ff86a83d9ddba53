/*
 * Declares a COM interface, matched by its GUID, through which managed code reads and writes a
 * native hydrostatic pressure object: a coordinate system id, a scoping string and a fluid density
 * given with a units string. Two getters return ICAEBCVector and ICAEVector3D interfaces. Because
 * the interface is IUnknown-based, each call binds to a vtable slot in declaration order, not by
 * DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.CAERepObjects
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("9B30CA4C-13C8-400C-8AC7-DF4C93351AA9")]
	public interface ICAEHydrostaticPressure
	{
		[DispId(1)]
		uint RefCoordSysId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.U4)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.U4)]
			[param: In]
			set;
		}

		/// <summary>
		/// This setter and the getter below share DispId 5 as one property keyed by a units string.
		/// They are written as two methods because C# can't declare a parameterized property
		/// directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		void set_FluidDensity([In] [MarshalAs(UnmanagedType.BStr)] string bsUnits, [In] double dFluidDensity);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		double get_FluidDensity([In] [MarshalAs(UnmanagedType.BStr)] string bsUnits);

		[DispId(2)]
		string Scoping
		{
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEBCVector getVector();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICAEVector3D getHydrostaticAcceleration();
	}
}
