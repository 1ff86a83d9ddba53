/*
 * Declares a COM-imported wrapper class whose members have no managed bodies. Each extern accessor
 * and method is marked InternalCall, so the runtime forwards the call to the underlying COM object
 * instead of running C# code. The class is activated through COM by its GUID, and callers reach it
 * through IAQWADisc or IAQWAObjectCommonHelper. The public members and the explicit helper
 * implementations share DispIds 1 to 25, so both paths reach the same dispatch members. No managed
 * state is kept here, and every value is read from or written to the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// FCanCreate marks the coclass as creatable, so constructing _AQWADiscClass activates the COM
	/// class identified by this GUID. ClassInterfaceType.None generates no class interface, which
	/// leaves the two implemented interfaces as the only call paths. Changing the GUID changes
	/// which COM class is created.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None), Guid("e06b916b-0620-4b92-9a41-2be6747b70e6")]
	public class _AQWADiscClass : IAQWADisc, IAQWAObjectCommonHelper
	{
		/// <summary>
		/// The DispId on the property and on its accessor must match the member number the COM
		/// object exposes. Changing the number makes this name call a different COM member, while
		/// renaming the property leaves the binding unchanged.
		/// </summary>
		[DispId(11)]
		public extern virtual uint ID
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			get;
		}
		[DispId(12)]
		public extern virtual KAQWAClassID Class
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			get;
		}
		/// <summary>
		/// Strings cross the boundary as BSTRs both ways: the getter's return value is converted
		/// from a COM string, and the setter's In parameter is converted to one.
		/// </summary>
		[DispId(1)]
		public extern virtual string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(24)]
		public extern virtual bool IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
			get;
		}
		[DispId(25)]
		public extern virtual bool IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
			get;
		}
		[DispId(23)]
		public extern virtual string LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(5)]
		public extern virtual string NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(6)]
		public extern virtual string Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(13)]
		public extern virtual string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(14)]
		public extern virtual string SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(15)]
		public extern virtual int ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
			get;
		}
		[DispId(2)]
		public extern virtual string Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// This setter declares no MarshalAs on its parameter, so the value takes the interop
			// default for a string argument rather than the explicit BStr used by Name.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}
		/// <summary>
		/// The object argument is marshalled as an IDispatch pointer, so pDisp must be an object
		/// that can be exposed to COM through IDispatch. The int dispid is passed by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
		public extern virtual void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[DispId(4)]
		public extern virtual KAQWAUpdateType UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}
		[DispId(7)]
		public extern virtual bool ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}
		[DispId(20)]
		public extern virtual KAQWAIconState UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
			get;
		}
		[DispId(21)]
		public extern virtual bool IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
			get;
		}
		[DispId(22)]
		public extern virtual bool IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
			get;
		}
		/// <summary>
		/// C# cannot declare parameterised properties, so this indexed COM property getter is
		/// declared as a method. The same applies to get_UnitType and get_Children, and each passes
		/// its int argument In to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_ParamNameByDispid([In] int dispid);
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		public extern virtual KAQWAType get_UnitType([In] int dispid);
		/// <summary>
		/// Struct marshalling receives the child as a VARIANT and converts it to object, so callers
		/// must test or cast the result. The index i is passed unchanged, and the COM object
		/// decides how it treats out-of-range values.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_Children([In] int i);
		/// <summary>
		/// DispIds 100 to 114 appear only on the public members from here down and on StateCheck,
		/// never among the explicit IAQWAObjectCommonHelper implementations. A caller holding only
		/// the helper interface therefore cannot reach them.
		/// </summary>
		[DispId(101)]
		public extern virtual double X
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
			[param: In]
			set;
		}
		[DispId(102)]
		public extern virtual double Y
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
			[param: In]
			set;
		}
		[DispId(103)]
		public extern virtual double Z
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(103)]
			[param: In]
			set;
		}
		/// <summary>
		/// Vertex and NormalVertex expose only getters returning BSTRs, so their values can be read
		/// but not assigned through this class.
		/// </summary>
		[DispId(113)]
		public extern virtual string Vertex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(113)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(112)]
		public extern virtual string NormalVertex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(112)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(104)]
		public extern virtual double NX
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
			[param: In]
			set;
		}
		[DispId(105)]
		public extern virtual double NY
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
			[param: In]
			set;
		}
		[DispId(106)]
		public extern virtual double NZ
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
			[param: In]
			set;
		}
		[DispId(107)]
		public extern virtual double Diameter
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
			[param: In]
			set;
		}
		[DispId(108)]
		public extern virtual double AddedMass
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(108)]
			[param: In]
			set;
		}
		[DispId(109)]
		public extern virtual double ViscousDrag
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
			[param: In]
			set;
		}
		/// <summary>
		/// KAQWAPointDefinition values cross the boundary as their underlying integer. The same
		/// holds for the other enum-typed members such as Class, UpdateType and UptoDateState.
		/// </summary>
		[DispId(100)]
		public extern virtual KAQWAPointDefinition CentroidDefinition
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
			[param: In]
			set;
		}
		[DispId(111)]
		public extern virtual KAQWAPointDefinition NormalDefinition
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
			[param: In]
			set;
		}
		/// <summary>
		/// The explicit IAQWAObjectCommonHelper implementations reuse the DispIds of the matching
		/// public members above, so either path reaches the same COM member. They are callable only
		/// through a reference typed as IAQWAObjectCommonHelper.
		/// </summary>
		[DispId(11)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
			get;
		}
		[DispId(12)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
			get;
		}
		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(24)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
			get;
		}
		[DispId(25)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
			get;
		}
		[DispId(23)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(5)]
		extern string IAQWAObjectCommonHelper.NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		[DispId(6)]
		extern string IAQWAObjectCommonHelper.Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}
		/// <summary>
		/// Through the helper interface Image has only a getter, so code holding an
		/// IAQWAObjectCommonHelper reference cannot assign it. The public Image property above does
		/// have a setter.
		/// </summary>
		[DispId(13)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(14)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		[DispId(15)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
			get;
		}
		[DispId(2)]
		extern string IAQWAObjectCommonHelper.Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[param: In]
			set;
		}
		/// <summary>
		/// The explicit ButtonPress marshals its arguments in the same way as the public one and
		/// shares DispId 19, so both dispatch to one COM method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[DispId(4)]
		extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[param: In]
			set;
		}
		[DispId(7)]
		extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[param: In]
			set;
		}
		[DispId(20)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
			get;
		}
		[DispId(21)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
			get;
		}
		[DispId(22)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
			get;
		}
		/// <summary>
		/// ParentID is a read-only uint, and its getter forwards to the COM object like every other
		/// InternalCall member.
		/// </summary>
		public extern virtual uint ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		/// <summary>
		/// StateCheck takes no arguments and returns nothing. A failure HRESULT from the COM object
		/// surfaces to the caller as an exception raised by the interop layer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(114)]
		public extern virtual void StateCheck();
	}
}
