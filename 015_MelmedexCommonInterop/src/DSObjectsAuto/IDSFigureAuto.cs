/*
 * Declares the dual COM interface for a figure object held by an external component. It carries
 * the same identity, hierarchy, parameter, comment and tag members as IDSFeatureDetectionAuto,
 * plus a read-write Text string. The runtime maps each call to the vtable slot given by
 * declaration order or, when late bound, to the DispId, so neither may change unless the native
 * side changes too.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	[Guid("41f71d36-09ed-47c7-8d7b-9377bb80e11c")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport()]
	public interface IDSFigureAuto
	{
		[DispId(1)] new string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)] new int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(3)] new int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(4)] new object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(5)] new object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(6)] new object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(7)] new eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// DispId 10 here is Text, while IDSFeatureDetectionAuto uses 10 for Comments; DispIds are
		/// scoped to one interface, and this one puts Comments at 12.
		/// </summary>
		[DispId(10)] string Text { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(8)] new object ParameterSet { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		[DispId(12)] new object Comments { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 and form one indexed COM property, split into two
		/// methods because C# interfaces cannot declare a property with an argument.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
		[DispId(10002)] uint TagCount { [DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
	}
}
