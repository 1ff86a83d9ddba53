/*
 * Declares a creatable COM wrapper whose calls all go to the native object created from the Guid
 * below. It sets and reads an offset, a symmetry type and MaxPair, and returns the topology pair
 * collection and a coordinate system as interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport]
	[Guid("270ED310-4A89-4586-A988-19E7B9F9731B")]
	[TypeLibType(2)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MelvirenSymmetryClass : IAnsSymmetry
	{
		/// <summary>
		/// Save and Resume take no arguments and are hidden from IntelliSense, but they remain
		/// callable.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DispId(2)]
		public virtual extern void Resume();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IAnsTopoListPairCollection GetTopoPairs();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICoordinateSystem GetCoordSys();

		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddOffset([In] double dOffset);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetOffset();

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddType([In] _eSymmetryType iType);

		/// <summary>
		/// This GetType hides Object.GetType with a different return type. On a reference typed as
		/// this class it calls the COM method, so reflection needs a cast to object first.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern _eSymmetryType GetType();

		/// <summary>
		/// MaxPair is a read-write int, and no managed range check is made.
		/// </summary>
		[DispId(9)]
		public virtual extern int MaxPair
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
		}
	}
}
