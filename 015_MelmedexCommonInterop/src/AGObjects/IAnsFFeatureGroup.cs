/*
 * Declares the dual COM interface of a feature group, whose child objects are counted through
 * NumChildren and fetched by index through Child as late-bound IDispatch objects. It also exposes
 * the group's name and state, a read/write IsAddingSubFeatures value, and status queries that
 * return 32-bit integers. Two selection calls complete it. The runtime turns each member into a
 * COM call, either through the vtable in declaration order or by DispId through IDispatch.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.AGObjects
{
	[ComImport]
	[Guid("bf226676-561d-44f1-a5b2-a7e0cdb43af3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFFeatureGroup
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		int NumChildren
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		[DispId(3)]
		agmTypes.ansFeatureState State
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
		}

		/// <summary>
		/// The signature matches IAnsFFaceSplit.Child, but it sits at DispId 101 instead of 115. A
		/// late-bound caller handling both types must therefore look the member up by name rather
		/// than reuse one DispId.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Child([In][MarshalAs(UnmanagedType.I4)] int index);

		/// <summary>
		/// This property sits between methods, and its getter and setter take consecutive vtable
		/// slots at this point, so moving it shifts the slot of every member declared after it.
		/// </summary>
		[DispId(102)]
		int IsAddingSubFeatures
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.I4)]
			get;
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.I4)]
			set;
		}

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int FeatureType();

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsGenerated();

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ModelState();

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isDeleteable();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isSuppressible();

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isSuppressed();

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int getChange();

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void setChange([In][MarshalAs(UnmanagedType.I4)] int change);

		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsActive();

		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isEditable();

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

		/// <summary>
		/// Unlike IAnsFFaceSplit.isCheckable, this takes only the by-reference propname, and [In]
		/// keeps any change to the string from being copied back.
		/// </summary>
		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int probGeomPresent();

		[DispId(116)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		string GetIcon();

		/// <summary>
		/// isValidSelection has a void return, so the only outcome managed code sees is whether the
		/// call completes or throws on a failing HRESULT.
		/// </summary>
		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void isValidSelection();

		/// <summary>
		/// This ProcessSelection takes a mode argument, while the IAnsFFaceSplit member of the same
		/// name takes none, so the two differ in both signature and DispId.
		/// </summary>
		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessSelection([In][MarshalAs(UnmanagedType.I4)] int mode);
	}
}
