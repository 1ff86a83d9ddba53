/*
 * Declares the managed view of a native COM dual interface for an alert object, so .NET code can
 * reach it through a runtime-callable wrapper. Callers can read the alert's identity, state,
 * numeric values and status, set its name, criteria and alert value, and manage its comments,
 * images and string tags. Member declaration order fixes the vtable slots used for early-bound
 * calls, while the DispIds serve late-bound IDispatch callers. Related objects come back as
 * IDispatch pointers typed as object, and callers must cast them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The GUID must equal the native interface ID; if it differs, casting a COM object to this
	/// interface fails at QueryInterface.
	/// </summary>
	[Guid("ea89ef9c-c026-490c-8def-5d0572f8c2aa")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSAlertAuto
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The setter repeats DispId 1 so that a late-bound put reaches the same dispatch
			// member as the getter.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			set;
		}

		[DispId(2)]
		int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(4)]
		object Parent
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// DispIds jump here from 5 to 10, and 6 to 8 appear further down; vtable slots follow
		/// source order and not DispId, so the members must not be reordered or sorted by id.
		/// </summary>
		[DispId(10)]
		DSMinMax Criteria
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(10)]
			set;
		}

		[DispId(11)]
		double AlertValue
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[DispId(11)]
			set;
		}

		[DispId(12)]
		double CurrentValue
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(13)]
		DSPassFailResult Status
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(14)]
		string UnitString
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The returned IDispatch object is handed back as a plain object; a caller needs its own
		/// interface type to use it early-bound.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(16)]
		object Comments
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(6)]
		object Parameters
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(7)]
		eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		object ParameterSet
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(17)]
		object Images
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 as the two accessors of one indexed property; C#
		/// interfaces cannot declare named indexed properties, so both appear as methods.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
