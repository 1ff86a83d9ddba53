/*
 * Declares a COM-imported class whose extern members the runtime forwards to the COM object
 * created from the Guid. It holds only read/write and read-only properties, each get/set pair
 * sharing one DispId, and keeps no managed state. NumNodes and ComponentId have getters only.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.FEControllerObjects 
{
	[Guid("ed773cb0-4f51-429c-8b99-c07f0e759f0d")]
	[ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
	public class _FEConstraintClass : IFEConstraint
	{
		[DispId(1)]
		public extern virtual int Id { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		/// <summary>
		/// Component crosses the boundary as an interface pointer in both directions. In the
		/// setter, [In] means the pointer is only handed to the COM object and is not copied back.
		/// </summary>
		[DispId(2)]
		public extern virtual IFEComponent Component { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

		[DispId(3)]
		public extern virtual int NumNodes { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(4)]
		public extern virtual int DegOfFreedom { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(5)]
		public extern virtual int ComponentId { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(6)]
		public extern virtual double Value { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[DispId(7)]
		public extern virtual int Set { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
