/*
 * Exposes a creatable COM comment object to managed code. Every member is an extern InternalCall
 * stub, so the runtime forwards each get, set and method call to the COM object created from the
 * class GUID, converting strings to and from BSTRs. Public virtual members can satisfy either
 * interface by name, while the explicit members further down bind only to IAQWAObjectCommonHelper
 * and reuse the same DispIds, so both routes reach one underlying COM property. The class has no
 * fields, so every value lives in the COM object and each read crosses into COM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// COM class
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("a711156e-c2f1-47a7-be8c-32d5af16af9e")]
	public class _AQWACommentClass : IAQWAComment, IAQWAObjectCommonHelper
	{
		/// <summary>
		/// Read-only identifier. DispId 11 also appears on the explicit IAQWAObjectCommonHelper.ID
		/// below, so both name the same COM property.
		/// </summary>
		[DispId(11)]
		public extern virtual uint ID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)]
			get; }
		[DispId(12)]
		public extern virtual KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)]
			get; }
		/// <summary>
		/// Both accessors marshal through BSTR: the getter's return value and the setter's In
		/// parameter are converted between a .NET string and a BSTR on each call. Nothing is
		/// cached, so two reads make two COM calls.
		/// </summary>
		[DispId(1)]
		public extern virtual string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		[DispId(24)]
		public extern virtual bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)]
			get; }
		[DispId(25)]
		public extern virtual bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)]
			get; }
		[DispId(23)]
		public extern virtual string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; }
		[DispId(5)]
		public extern virtual string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		[DispId(6)]
		public extern virtual string Hash { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		[DispId(13)]
		public extern virtual string Image { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		[DispId(14)]
		public extern virtual string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; }
		[DispId(15)]
		public extern virtual int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)]
			get; }
		[DispId(56)]
		public extern virtual int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(56)]
			get; }
		/// <summary>
		/// pDisp is passed as an IDispatch pointer, so the object handed in must expose IDispatch
		/// for the marshaler to convert it. The dispid argument is a plain int and is not checked
		/// on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		public extern virtual void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		/// <summary>
		/// The enum passes by value in both directions; the setter's In marks the value as input
		/// only.
		/// </summary>
		[DispId(4)]
		public extern virtual KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
			[param: In]
			set; }
		[DispId(7)]
		public extern virtual bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
			[param: In]
			set; }
		/// <summary>
		/// Read-only enum state reported by the COM object; there is no managed setter.
		/// </summary>
		[DispId(20)]
		public extern virtual KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)]
			get; }
		[DispId(21)]
		public extern virtual bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)]
			get; }
		[DispId(22)]
		public extern virtual bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)]
			get; }
		/// <summary>
		/// Takes a dispatch id as a plain int and returns the string the COM object links to it;
		/// any check of the id happens inside COM.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public extern virtual string get_ParamNameByDispid([In] int dispid);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public extern virtual KAQWAType get_UnitType([In] int dispid);
		/// <summary>
		/// UnmanagedType.Struct on an object return means a VARIANT, which the marshaler turns into
		/// the matching managed value or COM wrapper. The index i is not checked here against
		/// ChildrenCount; a failing HRESULT from COM surfaces as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(17)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public extern virtual object get_Children([In] int i);
		[DispId(101)]
		public extern virtual string AuthorName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(101)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(101)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		/// <summary>
		/// Script text crosses as a BSTR in both directions; the managed side neither inspects nor
		/// runs it.
		/// </summary>
		[DispId(104)]
		public extern virtual string PreSolvePythonScript { [MethodImpl(MethodImplOptions.InternalCall)][DispId(104)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(104)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		[DispId(105)]
		public extern virtual string PostSolvePythonScript { [MethodImpl(MethodImplOptions.InternalCall)][DispId(105)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(105)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		/// <summary>
		/// Takes and returns nothing, so its effect shows only through the COM object's later
		/// property values or through an exception raised from a failing HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(102)]
		public extern virtual void StateCheck();
		[DispId(103)]
		public extern virtual string Text { [MethodImpl(MethodImplOptions.InternalCall)][DispId(103)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(103)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		/// <summary>
		/// Read-only; with no setter, managed code cannot change this value through this class.
		/// </summary>
		[DispId(106)]
		public extern virtual KAQWAInit InitCode { [MethodImpl(MethodImplOptions.InternalCall)][DispId(106)]
			get; }
        /// <summary>
        /// From here the IAQWAObjectCommonHelper members are explicit implementations. Each repeats
        /// the DispId of the public member of the same name, so code holding the helper interface
        /// reaches the same COM property as code holding the class. Keep each pair of DispIds equal
        /// when changing either.
        /// </summary>
        [DispId(11)] extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(11)]
			get; }
		[DispId(12)] extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall)][DispId(12)]
			get; }
		[DispId(1)] extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]
			[param: MarshalAs(UnmanagedType.BStr), In]
			set; }
		[DispId(24)] extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)]
			get; }
		[DispId(25)] extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)]
			get; }
		[DispId(23)] extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)][DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; }
		[DispId(5)] extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		[DispId(6)] extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set; }
		/// <summary>
		/// Unlike the public Image, this explicit form has only a getter, so a caller typed as
		/// IAQWAObjectCommonHelper cannot set Image and must use the class or IAQWAComment instead.
		/// </summary>
		[DispId(13)] extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall)][DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; }
		[DispId(14)] extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)][DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; }
		[DispId(15)] extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)][DispId(15)]
			get; }
		/// <summary>
		/// Public, so it can implicitly serve an interface member named Visibility; its getter
		/// returns a BSTR.
		/// </summary>
		public extern virtual string Visibility { [MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get; [MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set; }
		/// <summary>
		/// Same DispId 19 as the public ButtonPress, with identical IDispatch marshaling of pDisp.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)] extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[DispId(4)] extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]
			[param: In]
			set; }
		[DispId(7)] extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
			get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(7)]
			[param: In]
			set; }
		[DispId(20)] extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)][DispId(20)]
			get; }
		[DispId(21)] extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)][DispId(21)]
			get; }
		[DispId(22)] extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)][DispId(22)]
			get; }
		/// <summary>
		/// Read-only and public; like every member here, its value is fetched from the COM object
		/// on each read.
		/// </summary>
		public extern virtual uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)]
			get; }
	}
}
