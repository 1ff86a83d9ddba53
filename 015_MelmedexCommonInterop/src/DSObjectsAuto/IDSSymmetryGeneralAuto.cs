/*
 * Declares the managed view of a dual COM interface for a symmetry object. It covers the object's
 * name, identity, parent and children, source and target geometry, symmetry type and behaviour,
 * sector count, linear shift, distance tolerance, tags, and attached comments, figures and images.
 * The COM object holds all behaviour. Each call goes through the vtable slot fixed by declaration
 * order or, when late-bound, through IDispatch by the member's DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.DSObjectsAuto
{
#pragma warning disable 108, 1570, 1591

	/// <summary>
	/// DispIds here do not follow declaration order; for example, 18 is declared before 12 and 10.
	/// Vtable slots come from declaration order while late-bound calls use DispIds, so the two
	/// numberings are independent and both must be preserved when editing.
	/// </summary>
	[ComImport()]
	[Guid("4acbae02-e9e0-4176-8ed4-55ccf34fafbc")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSSymmetryGeneralAuto
	{
		// 
		// Properties
		// 
		[DispId(1)]
		string Name
		{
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
		[DispId(6)]
		object Parameters
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}
		[DispId(7)]
		Melmedex.Common.Interop.DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}
		[DispId(18)]
		Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			set;
		}
		/// <summary>
		/// ComponentSelection and ComponentSelection2 are Int32 here, whereas IDSSurfaceCoatingAuto
		/// declares its ComponentSelection as UInt32. Code that handles both interfaces must
		/// convert between the two types.
		/// </summary>
		[DispId(12)]
		Int32 ComponentSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			set;
		}
		[DispId(10)]
		object GeometrySelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		[DispId(23)]
		Int32 ComponentSelection2
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			set;
		}
		/// <summary>
		/// SourceGeometry and TargetGeometry, like GeometrySelection, have only setters that
		/// marshal the value as IDispatch. The object passed must expose IDispatch, and the
		/// assigned geometry cannot be read back through this interface.
		/// </summary>
		[DispId(24)]
		object SourceGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		[DispId(25)]
		object TargetGeometry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}
		/// <summary>
		/// This read-only Boolean is the selection-related member a caller can query, since the
		/// geometry setters around it are write-only.
		/// </summary>
		[DispId(11)]
		bool HasValidGeoSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}
		[DispId(13)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			set;
		}
		[DispId(14)]
		object Comments
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			get;
		}
		[DispId(15)]
		object Figures
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		object AddComment();
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		object AddFigure();
		[DispId(19)]
		Melmedex.Common.Interop.DSObjectTypes.DSSymmetryType SymmetryType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			set;
		}
		[DispId(20)]
		Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan AutoSymmetry
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			set;
		}
		[DispId(21)]
		Int32 LocalCoordinates
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			set;
		}
		[DispId(22)]
		Int32 SymmetryNormalDirection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			set;
		}
		[DispId(8)]
		object ParameterSet
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
		}
		[DispId(26)]
		object Images
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(26)]
			get;
		}
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(27)]
		object AddImage();
		/// <summary>
		/// FlipHighLow is a method taking no arguments and returning an IDispatch object, not a
		/// property, so late-bound callers must invoke it rather than read it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		object FlipHighLow();
		/// <summary>
		/// The tag members use the same DispIds, 10002 to 10006, as in IDSSurfaceCoatingAuto.
		/// Late-bound code can therefore handle tags on either object without knowing which
		/// interface it holds.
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
		[DispId(29)]
		double PeriodicLinearShift
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(29)]
			set;
		}
		/// <summary>
		/// The dispid argument is another member's DispId, for example 34 for DistanceTolerance or
		/// 29 for PeriodicLinearShift. These lookups sit at DispIds 30 to 32, not 34 to 36 as on
		/// IDSSurfaceCoatingAuto, so late-bound code cannot reach them on both objects through a
		/// single shared DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		Int32 get_UnitTypeByDispid([In] Int32 dispid);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		string get_UnitStringByDispid([In] Int32 dispid);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(32)]
		string get_ParamNameByDispid([In] Int32 dispid);
		[DispId(33)]
		Int32 NumSectors
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(33)]
			set;
		}
		[DispId(34)]
		double DistanceTolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			set;
		}
		/// <summary>
		/// DOFOrientation and SymmetryBehavior use enum types from DSObjectTypes. Their values
		/// cross the COM boundary as underlying integers, so the managed enum definitions must
		/// match the numbering the COM object uses.
		/// </summary>
		[DispId(35)]
		Melmedex.Common.Interop.DSObjectTypes.DSSymmetryBoundaryDOFOrientation DOFOrientation
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			set;
		}
		[DispId(36)]
		Melmedex.Common.Interop.DSObjectTypes.DSSymmetryBehavior SymmetryBehavior
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			set;
		}
	}
}
#pragma warning restore 108
