/*
 * Gives managed code a typed view of a COM dual interface for a mesh wrapper group. Through it,
 * callers read the group's identity and hierarchy, create mesh wraps and mesh controls, adjust the
 * group-wide size and feature angle, and manage string tags. Creation methods take an IDispatch
 * selection-manager object and return the new item as an untyped IDispatch reference. Member order
 * must match the native vtable, and each DispId must match the dispatch table.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{    
	/// <summary>
	/// Casting a COM object to this interface queries for this Guid, and the cast throws
	/// InvalidCastException if the object does not implement it.
	/// </summary>
	[ComImport]
	[Guid("97400000-b8e0-45b8-af4a-2dc37d566cf2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSMeshWrapperGroupAuto
	{
		/// <summary>Name property.</summary>
		[DispId(1)]
		string Name
		{
			// The returned BSTR is converted to a managed string, and the native buffer is
			// released by the marshaller.
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>ID property.</summary>
		[DispId(2)]
		int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Class property.</summary>
		[DispId(3)]
		int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Parent property.</summary>
		[DispId(4)]
		object Parent
		{
			// The parent is returned as an IDispatch reference typed as object, so callers need a
			// cast or late binding to use it.
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>Children property.</summary>
		[DispId(5)]
		object Children
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>State property.</summary>
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>AddMeshWrap method.</summary>
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddMeshWrap([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgrDisp, [In] int iFrom);

		/// <summary>AddMeshControl method.</summary>
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddMeshControl([MarshalAs(UnmanagedType.IDispatch), In] object piSelectMgrDisp, [In] int iType);
		
		/// <summary>MeshWrapperSize property.</summary>
		[DispId(10)]
		double MeshWrapperSize
		{
			// DispId 10 is declared after members with DispIds 12 and 13 because the vtable
			// follows declaration order, not DispId order, so moving this property would misroute
			// vtable calls.
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(10)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>MeshWrapperFeatureAngle property.</summary>
		[DispId(11)]
		double MeshWrapperFeatureAngle
		{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(11)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		
		/// <summary>Tag property.</summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);
		
		/// <summary>
		/// The set_Tag and get_Tag pair stands in for an indexed property under DispId 10006; the
		/// uint index means a negative index cannot be passed.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [MarshalAs(UnmanagedType.BStr), In] string newVal);

		/// <summary>AddTag method.</summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([MarshalAs(UnmanagedType.BStr), In] string newVal);

		/// <summary>RemoveTag method.</summary>
		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([MarshalAs(UnmanagedType.BStr), In] string tagToRemove);
		
		/// <summary>IsTagInUse property.</summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([MarshalAs(UnmanagedType.BStr), In] string tagToCheck);
		
		/// <summary>TagCount property.</summary>
		[DispId(10002)]
		uint TagCount
		{
			// TagCount is read-only here, and its value changes only through AddTag and RemoveTag
			// on the native side.
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
