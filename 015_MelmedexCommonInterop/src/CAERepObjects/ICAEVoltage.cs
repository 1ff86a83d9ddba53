/*
 * Describes, for COM interop through the vtable, a native object with a scoping string, a phase
 * angle read and written in a units string the caller names, and a linked scalar object.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

#pragma warning disable 1591

	[ComImport]
	[Guid("5f4f1dfe-315c-432d-bf21-bf4f73ff3433")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEVoltage
	{
		#region Methods

		/// <summary>
		/// This pair shares DispId 2 and acts as one property that takes a units string. C#
		/// properties cannot take arguments, so the pair appears as two methods.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_PhaseAngle([In] [MarshalAs(UnmanagedType.BStr)] string sUnits, [In] double dPhaseAngle);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_PhaseAngle([In] [MarshalAs(UnmanagedType.BStr)] string sUnits);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICAEBCScalar getScalar();

		#endregion

		#region Properties

		[DispId(1)]
		string Scoping
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		#endregion
	}

#pragma warning restore 1591
}
