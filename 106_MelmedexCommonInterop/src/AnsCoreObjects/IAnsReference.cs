/*
 * Declares the managed view of an unmanaged COM reference object: four read-write uint
 * identifiers, a read-only Version, saving and loading through an IAnsMultiplatformStream, and
 * Clone. Every call crosses into the unmanaged implementation, and the dual interface can also be
 * reached by late binding through the DispIds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsCoreObjects
{
	/// <summary>
	/// The Guid must equal the unmanaged interface ID, or casting a COM object to this interface
	/// fails at run time.
	/// </summary>
	[Guid("b641bd12-b68e-42f4-867d-d43c4ecf26f5")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsReference
	{
		[DispId(1)]
		uint PartId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(2)]
		uint GeomReferenceId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(3)]
		uint GeomReferenceType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(4)]
		uint Version
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Vtable slots follow declaration order, not DispId order. SaveData (7) sits before Clone
		/// (6), so reordering members here would bind calls to the wrong native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		void SaveData([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		void LoadData([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsReference Clone();

		[DispId(9)]
		uint SecondaryId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
	}
}
