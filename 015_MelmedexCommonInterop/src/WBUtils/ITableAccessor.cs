/*
 * Declares a dual COM interface over an indexed store, with a settable Path, a Length, reads,
 * writes and deletes by index, Add, and an Open and Close pair taking an access mode and timeout;
 * how these depend on each other is decided by the component.
 */
namespace Melmedex.Common.Interop.WBUtils
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("09473452-6227-49f3-a8a5-9f351818082e")]
	public interface ITableAccessor
	{
		[DispId(1)]
		string Path
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
			// The setter shares DispId 1 with the getter, and IDispatch tells them apart as
			// property-get versus property-put.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		int Length
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		/// <summary>
		/// Data travels as a VARIANT both ways, so a value arrives as an object the caller must
		/// cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetData([In] int index);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void PutData([In] int index, [In, MarshalAs(UnmanagedType.Struct)] object newVal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		bool Open([In] int accessMode, [In] int timeout);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void Close();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		int Add([In, MarshalAs(UnmanagedType.Struct)] object data);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		void Delete([In] int index);
	}
}
