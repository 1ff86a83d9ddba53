/*
 * Wraps a COM collection of result objects shaped like the plot collection. Count and get_Item
 * read it by position, get_ItemById and GetResultObj take an id, and GenerateUniqueId returns an
 * int. Add, Clear and CopyContentsFrom change the contents, and the wrapper declares no
 * single-item remove. Items pass as IFEResult interface pointers, and SaveData and LoadData stream
 * the whole collection. Each extern InternalCall member runs in the COM object, with a failing
 * HRESULT raised as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Created through COM from this CLSID. With no class interface, members are reached through
	/// IFEResults or the persistence interface.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("c7893ecc-5653-4fc9-9743-7692ca93ade1"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEResultsClass : IFEResults, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
	{
		/// <summary>
		/// DispIds 1 to 8 follow declaration order and must stay stable for late-bound callers.
		/// </summary>
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEResult get_Item([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEResult get_ItemById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFEResult pIFEResult);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEResult GetResultObj([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern int GenerateUniqueId();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void CopyContentsFrom([In][MarshalAs(UnmanagedType.Interface)] IFEResults pIFEResults);

		/// <summary>
		/// SaveData and LoadData have no DispId. LoadData also receives a version number from the
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveData([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadData([In][MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsMultiplatformStream pStream, [In] uint version);

		public virtual extern uint PID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern uint Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern uint Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
