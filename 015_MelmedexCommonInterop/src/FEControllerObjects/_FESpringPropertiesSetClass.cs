/*
 * Declares a creatable COM collection of spring property objects, whose extern members the runtime
 * forwards to the COM object for the class GUID. Items come back as IFESpringProperties interface
 * pointers. They are reached by position through get_Item or by id through get_ItemById and
 * GetSpringPropertiesObj, and get_IndexOf maps an item back to its position. Grouped and
 * get_AllEqualTo return further IFESpringPropertiesSet instances, so their results support the
 * same calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{

	[ComImport]
	[Guid("3575c2d5-dfb3-4a58-afee-7d5c6d9ef60b")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FESpringPropertiesSetClass : IFESpringPropertiesSet
	{
		/// <summary>
		/// Count is read-only; of this class's members, only Add and Clear change the contents.
		/// </summary>
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(2)]
		public virtual extern IFESpringProperties get_Item([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(3)]
		public virtual extern IFESpringProperties get_ItemById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern int get_IndexOf([In][MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIFESpringProperties);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIFESpringProperties);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFESpringProperties GetSpringPropertiesObj([In] int lId);

		[DispId(8)]
		public virtual extern IFESpringPropertiesSet Grouped
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(8)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(9)]
		public virtual extern IFESpringPropertiesSet get_AllEqualTo([In][MarshalAs(UnmanagedType.Interface)] IFESpringProperties pIFESpringProperties);
	}
}
