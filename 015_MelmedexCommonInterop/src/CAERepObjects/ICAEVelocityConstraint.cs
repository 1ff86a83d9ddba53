/*
 * Describes, for COM interop through the vtable, a native object with three per-axis "constant
 * zero" flags, a scoping string and a linked constraints object. No member uses PreserveSig, so a
 * failing HRESULT is thrown as an exception.
 */
namespace Melmedex.Common.Interop.CAERepObjects
{
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

#pragma warning disable 1591

	/// <summary>
	/// Members bind to vtable slots in declaration order, not by DispId, so members must not be
	/// reordered or inserted.
	/// </summary>
	[ComImport]
	[Guid("dc8c56d1-82a3-4a83-801d-40777a41e77b")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICAEVelocityConstraint
	{
		#region Methods

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool isComponentXConstantZero();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool isComponentYConstantZero();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool isComponentZConstantZero();

		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICAEBCConstraints getConstraints();

		#endregion

		#region Properties

		[DispId(2)]
		string Scoping
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;

			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		#endregion
	}

#pragma warning restore 1591
}
