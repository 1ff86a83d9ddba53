/*
 * Declares a COM-imported collection class whose extern members the runtime forwards to the COM
 * object created from the Guid. Items come back as IFEConstraintEquation interface pointers,
 * looked up by index, by id or by original id. Add and Clear change the collection inside the COM
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.FEControllerObjects 
{
	[Guid("c08aac09-c73e-4225-93ae-b4ca29099cb7")]
	[ComImport, TypeLibType((short) 2), ClassInterface((short) 0)]
	public class _FEConstraintEquationsClass : IFEConstraintEquations
	{
		[DispId(1)]
		public extern virtual int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEConstraintEquation get_Item([In] int lIndex);

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEConstraintEquation get_ItemById([In] int lId);

		[DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Add([In, MarshalAs(UnmanagedType.Interface)] IFEConstraintEquation pIFEConstraintEquation);

		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void Clear();

		/// <summary>
		/// Unlike get_ItemById, this method returns its result through an out parameter. The
		/// interface pointer written by the COM object is wrapped and assigned to
		/// ppIFEConstraintEquation after the call returns.
		/// </summary>
		[DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
		public extern virtual void GetConstraintEquationObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEConstraintEquation ppIFEConstraintEquation);

		[DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public extern virtual IFEConstraintEquation get_ItemByOriginalId([In] int lOrigId);
	}
}
