/*
 * Declares the managed view of a dual COM interface for a surface coating object. Through it, .NET
 * code reads and sets the object's name, material, thickness, stiffness behaviour and suppression,
 * attaches comments, figures and images, and manages string tags. The COM object implements every
 * member. Early-bound calls go through the vtable slot set by declaration order, and late-bound
 * calls go through IDispatch using each member's DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
#pragma warning disable 108, 1570, 1591

	/// <summary>
	/// ComImport with this Guid binds the interface to an existing COM type. Under InterfaceIsDual,
	/// the declaration order of members fixes their vtable slots, so reordering, inserting or
	/// removing members breaks early-bound callers even when every DispId is unchanged.
	/// </summary>
	[ComImport()]
	[Guid("036eae57-1455-4e51-b0ea-5e18da4c1c3d")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSSurfaceCoatingAuto
	{
		// 
		// Properties
		// 
		[DispId(1)]
		string Name
		{
			// BStr marshaling turns the returned COM string into a managed string. The setter
			// carries the same DispId, so late-bound callers reach both accessors through one
			// dispatch member.
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}
		[DispId(2)]
		Int32 ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		[DispId(3)]
		Int32 Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		[DispId(4)]
		object Parent
		{
			// Marshaling as IDispatch returns a late-bound object, so callers must cast it or use
			// dynamic to reach its members.
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}
		[DispId(5)]
		object Children
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			get;
		}
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}
		[DispId(23)]
		object Comments
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
		}
		[DispId(24)]
		object Figures
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}
		[DispId(25)]
		object Images
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		object AddComment();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		object AddFigure();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		object AddImage();
		/// <summary>
		/// get_Tag and set_Tag share DispId 10006, the COM form of an indexed property whose
		/// accessors take the index as an argument. TagCount gives the count a caller bounds that
		/// index with.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		string get_Tag([In] UInt32 index);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10006)]
		void set_Tag([In] UInt32 index, [In, MarshalAs(UnmanagedType.BStr)]  string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10003)]
		void AddTag([In, MarshalAs(UnmanagedType.BStr)]  string newVal);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10004)]
		void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]  string tagToRemove);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10005)]
		bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]  string tagToCheck);
		[DispId(10002)]
		UInt32 TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}
		[DispId(26)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			set;
		}
		/// <summary>
		/// GeometrySelection has only a setter, so a selection can be written through this
		/// interface but never read back from it.
		/// </summary>
		[DispId(27)]
		object GeometrySelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(27)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		[DispId(28)]
		UInt32 ComponentSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(28)]
			set;
		}
		[DispId(29)]
		Melmedex.Common.Interop.DSObjectTypes.DSSurfaceStiffnessBehavior StiffnessBehavior
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			set;
		}
		[DispId(30)]
		string MaterialName
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(30)]
			set;
		}
		[DispId(31)]
		UInt32 CoordinateSystemSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			set;
		}
		[DispId(32)]
		double Thickness
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(32)]
			set;
		}
		[DispId(33)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			set;
		}
		/// <summary>
		/// These three lookups take another member's DispId as input. For example, passing 32, the
		/// DispId of Thickness, to get_UnitStringByDispid asks for that property's unit text.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(34)]
		Int32 get_UnitTypeByDispid([In] Int32 dispid);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		string get_UnitStringByDispid([In] Int32 dispid);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		string get_ParamNameByDispid([In] Int32 dispid);
	}
}
#pragma warning restore 108
