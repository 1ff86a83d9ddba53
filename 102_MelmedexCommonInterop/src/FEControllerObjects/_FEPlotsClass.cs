/*
 * Wraps a COM collection of plot objects for managed callers. Count and get_Item read it by
 * position, get_ItemById and GetPlotObj take an id, and Add, Clear, RemoveById and
 * CopyContentsFrom change its contents. Items go in and out as IFEPlot interface pointers rather
 * than as the concrete _FEPlotClass. SaveData and LoadData write the whole collection to a
 * multiplatform stream and read it back. As with every extern InternalCall member here, the COM
 * object does the work and a failing HRESULT comes back as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	/// <summary>
	/// Created through COM from this CLSID. Because no class interface is generated, members are
	/// reached through IFEPlots or the persistence interface.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("eb930972-3cfe-4443-ae45-63662b1c5029"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEPlotsClass : IFEPlots, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		/// <summary>
		/// DispIds 1 to 9 follow declaration order, and late-bound callers depend on these exact
		/// numbers, so renumbering breaks them.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEPlot get_Item([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEPlot get_ItemById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFEPlot pIFEPlot);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void Clear();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEPlot GetPlotObj([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern int GenerateUniqueId();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void RemoveById([In] int lId);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern void CopyContentsFrom([In][MarshalAs(UnmanagedType.Interface)] IFEPlots pIFEPlots);

		/// <summary>
		/// The persistence members carry no DispId. LoadData also receives a version number from
		/// the caller.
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
