/*
 * Wraps a native COM collection of coordinate systems, created through the CLSID in the Guid
 * attribute, with every extern member forwarding to the native IFECoordinateSystems
 * implementation. Items can be looked up by position or by Id, added one at a time or cleared, and
 * GenerateUniqueId obtains an int id from the native side. Grouped returns another collection
 * through the same interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("b4101441-4111-404b-a6df-95cf2b049902")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _FECoordinateSystemsClass : IFECoordinateSystems
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		public virtual extern IFECoordinateSystems Grouped
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern int get_IndexOf([In][MarshalAs(UnmanagedType.Interface)] IFECoordinateSystem pIFECoordinateSystem);

		/// <summary>
		/// get_Item takes a position and get_ItemById an Id; both return the element as a COM
		/// interface pointer that the runtime wraps for managed callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFECoordinateSystem get_Item([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFECoordinateSystem get_ItemById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFECoordinateSystem pIFECoordinateSystem);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFECoordinateSystem GetCoordinateSystemObj([In] int lId);

		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GenerateUniqueId();
	}
}
