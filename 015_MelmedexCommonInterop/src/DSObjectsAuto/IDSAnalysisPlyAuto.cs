/*
 * Declares the managed view of a native COM dual interface for an analysis ply, so .NET code can
 * call it through a runtime-callable wrapper. Callers can read the ply's name, identity, state,
 * layup values and per-element data, and manage its images, comments, figures and string tags.
 * Early-bound calls use vtable slots fixed by member declaration order, and the DispIds serve
 * late-bound callers. Related objects are returned as IDispatch typed as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("05bbfe2f-9d8c-48f1-a8b1-deb95820baba")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSAnalysisPlyAuto
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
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

		[DispId(7)]
		eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispIds are scoped to each interface, so Images is 10 here but 17 on the alert
		/// interface; ids must not be copied across interfaces by member name.
		/// </summary>
		[DispId(10)]
		object Images
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		[DispId(12)]
		object Comments
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(14)]
		object Figures
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		/// <summary>
		/// The tag members reuse the ids 10002 to 10006 seen on the alert interface; get_Tag and
		/// set_Tag share 10006 as the two halves of one indexed property.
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

		[DispId(16)]
		uint NumberOfElements
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		string Identifier
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Thickness and Angle expose only getters; writes go through Put_Thickness and Put_Angle
		/// at the end of the interface.
		/// </summary>
		[DispId(18)]
		double Thickness
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(19)]
		double Angle
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(20)]
		uint GlobalPlyNumber
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(21)]
		string MaterialId
		{
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(22)]
		string NameInSource
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The parameterised native property is exposed as a method because C# interfaces cannot
		/// declare named indexed properties; the element index travels by value as a uint.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_ElementId([In] uint elementIdx);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_ElementLayerNumber([In] uint elementIdx);

		/// <summary>
		/// The Put_ methods carry no DispId, so their vtable position is what ties each one to a
		/// native call. They must stay last and in this order, and they are the only members here
		/// that can write MaterialId, Thickness and Angle.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_MaterialId([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_Thickness([In] double newVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Put_Angle([In] double newVal);
	}
}
