/*
 * Wraps a COM collection of pressure objects. Count, get_Item by lIndex and get_ItemById by lId
 * read it, while Add, Clear, Remove by index and RemoveById change it, and SaveData and LoadData
 * stream it. Unlike the plot and result collections, it has its own Set property. GetPressureObj
 * hands its lookup back through an out parameter rather than a return value. CopyContentsFrom
 * takes two unit-system integers alongside the source collection. All members are extern
 * InternalCall and run in the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.FEControllerObjects
{
	[ComImport, ClassInterface(ClassInterfaceType.None), Guid("92e91572-426d-41ad-ad68-e5f356be4559"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class _FEPressuresClass : IFEPressures, MelvirenCoreObjects.IMelvirenMultiplatformPersistence
	{
		[DispId(1)]
		public virtual extern int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEPressure get_Item([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IFEPressure get_ItemById([In] int lId);

		/// <summary>
		/// Set sits at DispId 4, between the item lookups and Add, so each later DispId here is one
		/// higher than its counterpart in the plot collection. Late-bound callers depend on these
		/// exact numbers.
		/// </summary>
		[DispId(4)]
		public virtual extern int Set
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] IFEPressure pIFEPressure);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		public virtual extern void Clear();

		/// <summary>
		/// ppIFEPressure is marshaled as an out interface pointer, so the caller receives whatever
		/// the COM object writes there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		public virtual extern void GetPressureObj([In] int lId, [MarshalAs(UnmanagedType.Interface)] out IFEPressure ppIFEPressure);

		/// <summary>
		/// The argument order is the source collection, then lMasterUnitSystem, then lUnitSystem.
		/// Both integers are int, so swapping them still compiles without warning.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		public virtual extern void CopyContentsFrom([In][MarshalAs(UnmanagedType.Interface)] IFEPressures pIFEPressures, [In] int lMasterUnitSystem, [In] int lUnitSystem);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public virtual extern void Remove([In] int lIndex);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
		public virtual extern void RemoveById([In] int lId);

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
