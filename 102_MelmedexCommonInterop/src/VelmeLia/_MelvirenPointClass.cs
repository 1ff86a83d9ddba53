/*
 * Declares a creatable COM wrapper that forwards each call to the native object. It exposes a
 * location, a pinball size, a Behavior value, DOFMask and a Caption. Location and pinball size
 * take an explicit integer unit-system argument on both read and write. Save and Resume accept the
 * stream as an untyped IUnknown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.VelmeLia
{
	[ComImport]
	[TypeLibType(2)]
	[Guid("90B4969C-60F8-4701-83C2-E203F3ABA5E9")]
	[ClassInterface(ClassInterfaceType.None)]
	public class _MelvirenPointClass : IAnsPoint
	{
		/// <summary>
		/// piStream is marshaled as a bare IUnknown, so any COM object can be passed and no
		/// interface is checked on the managed side.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.IUnknown)] object piStream);

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Resume([In][MarshalAs(UnmanagedType.IUnknown)] object piStream);

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Copy([In][MarshalAs(UnmanagedType.Interface)] IAnsPoint pDisp);

		/// <summary>
		/// The marshaler copies exactly three doubles into the returned managed array, because
		/// SizeConst fixes that length.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.LPArray, SizeConst = 3)]
		public virtual extern double[] GetLocation([In] int iUnitSystemForLocation);

		/// <summary>
		/// SetLocation mirrors GetLocation, taking a three-double array and the same integer
		/// unit-system selector.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLocation([In][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dLocation, [In] int iUnitSystemForLocation);

		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetPinballSize([In] int iUnitSystemForPinballSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void SetPinballSize([In] double newPinballSize, [In] int iUnitSystemForPinballSize);

		/// <summary>
		/// The enum value is passed to and from the native object by value.
		/// </summary>
		[DispId(8)]
		public virtual extern DSLoadBehavior Behavior
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[param: In]
			set;
		}

		/// <summary>
		/// DOFMask is a 32-bit unsigned value passed through unchanged, and no bit layout is
		/// declared here.
		/// </summary>
		[DispId(9)]
		public virtual extern uint DOFMask
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(9)]
			[param: In]
			set;
		}

		/// <summary>
		/// Caption is converted to and from a BSTR in both directions.
		/// </summary>
		[DispId(10)]
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
	}
}
