/*
 * Declares the dual COM interface that managed code uses to drive a feature-detection object
 * living in an external COM component. A caller obtains the COM object and casts it to this type.
 * Each call then goes either through the vtable slot given by declaration order or, when late
 * bound, by DispId. Per-entry settings are get_/set_ method pairs keyed by an unsigned index.
 * Entries are created and removed with AddFeatureDetection and DeleteFeatureDetection, and tags,
 * comments and images hang off the same object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;


namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The Guid is the interface ID the runtime requests with QueryInterface on a cast to this
	/// type. ComImport means no managed implementation exists, so member order must match the
	/// native vtable, and reordering or inserting a member shifts every later slot.
	/// </summary>
	[Guid("c393c5c1-b9d2-488a-9537-daab04089424")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport()]
	public interface IDSFeatureDetectionAuto
	{
		/// <summary>
		/// Strings cross the boundary as BSTRs in both directions; the get and set share DispId 1,
		/// so late-bound callers see one read-write property.
		/// </summary>
		[DispId(1)] new string Name { [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(2)] new int ID { [DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(3)] new int Class { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// Related objects come back as IDispatch pointers wrapped by the runtime, so callers see
		/// them as object and must cast or bind late to reach their members.
		/// </summary>
		[DispId(4)] new object Parent { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(5)] new object Children { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(6)] new object Parameters { [DispId(6)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(7)] new eObjectState State { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		[DispId(10)] new object Comments { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(70)] uint NumFeatureDetections { [DispId(70)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// C# cannot declare an interface property that takes an argument, so each indexed COM
		/// property is split into get_ and set_ methods carrying the same DispId; both must keep
		/// that id for late binding to resolve them as one property.
		/// </summary>
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_FeatureDetectionType([In] uint index);
		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionType([In] uint index, [In] int newVal);
		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_FeatureDetectionName([In] uint index);
		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionName([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_FeatureDetectionCriteria([In] uint index);
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionCriteria([In] uint index, [In] int newVal);
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_FeatureDetectionOperator([In] uint index);
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionOperator([In] uint index, [In] int newVal);
		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_FeatureDetectionCriteriaValue([In] uint index);
		[DispId(69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionCriteriaValue([In] uint index, [In] double newVal);
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_FeatureMinBound([In] uint index);
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureMinBound([In] uint index, [In] double val);
		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_FeatureMaxBound([In] uint index);
		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureMaxBound([In] uint index, [In] double val);
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_FeatureAngle([In] uint index);
		[DispId(64)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureAngle([In] uint index, [In] double val);
		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int get_FeatureDetectionMeshTreatment([In] uint index);
		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_FeatureDetectionMeshTreatment([In] uint index, [In] int newVal);
		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();
		[DispId(8)] new object ParameterSet { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// Neither this nor DeleteFeatureDetection is marked PreserveSig, so a failing HRESULT
		/// surfaces as an exception thrown by the runtime rather than a return value.
		/// </summary>
		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddFeatureDetection();
		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteFeatureDetection([In] uint index);
		[DispId(29)] new object Images { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();
		/// <summary>
		/// Tag members use their own DispId block from 10002 up, the same ids IDSFigureAuto
		/// declares, so code that handles tags late bound by DispId can treat both objects alike.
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
		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DetectFeatures();
		[DispId(31)] DSGeometryDefineByType GeometryDefineBy { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		[DispId(32)] int ComponentSelection { [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
		/// <summary>
		/// GeometrySelection is write-only: only a setter is declared, so the current selection
		/// cannot be read back through this interface.
		/// </summary>
		[DispId(33)] object GeometrySelection { [DispId(33)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }
		[DispId(79)] DSFeatureDetectionWorksheetType FeatureDetectionWorksheetType { [DispId(79)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(79)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
	}
}
