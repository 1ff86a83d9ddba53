using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Progress report object. Unlike the other wrappers here, it does not implement
	/// global::Melmedex.Common.Interop.MelvirenCoreObjects.IMelvirenMultiplatformPersistence, so it cannot be saved to a stream.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("3b8858ef-2ab4-434d-9f47-c622e3e35a83"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEProgressArgClass : IFEProgressArg
	{
		public virtual extern uint Progress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern uint SubProgress
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Strings are marshalled as BSTR in both directions.
		/// </summary>
		public virtual extern string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
