/*
 * Declares a dual COM interface through which managed code drives one face-split feature object.
 * It reads the feature's name and state, queries status flags, steers selection and preview, sends
 * parameters, and reaches its groups. The runtime implements every member by calling into the COM
 * object, either through the vtable or through IDispatch by DispId. Child hands back late-bound
 * objects by index, while GetFaceSplitGroup returns typed IAnsFFaceSplitGroup objects, and those
 * in turn lead to hit-location groups. Any state behind these calls lives in the COM object, not
 * in managed code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Melmedex.Common.Interop.AGObjects
{
	/// <summary>
	/// ComImport with this Guid makes the runtime wrap the COM object and query it for this
	/// interface identifier. InterfaceIsDual allows calls either through the vtable or through
	/// IDispatch by DispId. On the vtable path each member's slot follows its declaration order
	/// here, so reordering, inserting or removing members changes which native function gets
	/// called.
	/// </summary>
	[ComImport]
	[Guid("6ac055e2-c3c9-4f35-8cfd-9cde217c903f")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFFaceSplit
	{
		/// <summary>
		/// Name travels as a BSTR both ways, and the setter's [In] marshals the managed string
		/// toward the COM side only.
		/// </summary>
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

		/// <summary>
		/// State has only a getter and no MarshalAs, so the enum is marshaled as its underlying
		/// integer value.
		/// </summary>
		[DispId(2)]
		agmTypes.ansFeatureState State
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(3)]
		int NumChildren
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(4)]
		int NumFaceSplitGroups
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(5)]
		int FaceSplitGroups
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		/// <summary>
		/// No member uses PreserveSig, so a failing HRESULT from the COM object becomes a managed
		/// exception and the declared return is the native out-value. These queries return a raw
		/// 32-bit int rather than bool, so callers must compare the value themselves.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsGenerated();

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int FeatureType();

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ModelState();

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isDeleteable();

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isSuppressible();

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isSuppressed();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int getChange();

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void setChange([In][MarshalAs(UnmanagedType.I4)] int change);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsActive();

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isEditable();

		/// <summary>
		/// propname is passed by reference as a BSTR, but [In] limits marshaling to the inbound
		/// direction, so a change the COM side makes is not copied back into the caller's string.
		/// </summary>
		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

		/// <summary>
		/// Takes the same in-only by-reference string plus groupIndex as a 32-bit integer.
		/// IAnsFFeatureGroup.isCheckable has the same name but no index and a different DispId, so
		/// the two cannot be swapped.
		/// </summary>
		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname, [In][MarshalAs(UnmanagedType.I4)] int groupIndex);

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int probGeomPresent();

		[DispId(114)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		string GetIcon();

		/// <summary>
		/// The result is marshaled as an IDispatch pointer into a plain object, so callers must
		/// cast it to a concrete interface or use late binding.
		/// </summary>
		[DispId(115)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		object Child([In][MarshalAs(UnmanagedType.I4)] int index);

		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isEdit();

		/// <summary>
		/// The selection and preview calls that follow take at most a mode integer and return
		/// nothing, so their effect shows only through later queries on the same object.
		/// </summary>
		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSelectionMode([In][MarshalAs(UnmanagedType.I4)] int mode);

		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessSelection();

		[DispId(119)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void CancelSelection();

		[DispId(120)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Preview();

		[DispId(121)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsVirtualMode();

		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDimensionReference([In][MarshalAs(UnmanagedType.BStr)] string propname);

		/// <summary>
		/// All nine arguments are matched by position: eight BSTR strings, then _checked as a
		/// 32-bit integer. Swapping two string arguments still compiles but sends each value to the
		/// wrong slot.
		/// </summary>
		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetParameter([In][MarshalAs(UnmanagedType.BStr)] string propName, [In][MarshalAs(UnmanagedType.BStr)] string dimName, [In][MarshalAs(UnmanagedType.BStr)] string typeName, [In][MarshalAs(UnmanagedType.BStr)] string minDef, [In][MarshalAs(UnmanagedType.BStr)] string minVal, [In][MarshalAs(UnmanagedType.BStr)] string maxDef, [In][MarshalAs(UnmanagedType.BStr)] string maxVal, [In][MarshalAs(UnmanagedType.BStr)] string paramName, [In][MarshalAs(UnmanagedType.I4)] int _checked);

		[DispId(203)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		string GetDimensionReferenceType([In][MarshalAs(UnmanagedType.BStr)] string propname);

		[DispId(204)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessContextMenuSelection([In][MarshalAs(UnmanagedType.I4)] int numSelected);

		/// <summary>
		/// Marshaled as a typed interface pointer, so the runtime wraps it directly as
		/// IAnsFFaceSplitGroup rather than as the untyped object that Child returns.
		/// </summary>
		[DispId(205)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFFaceSplitGroup GetFaceSplitGroup([In][MarshalAs(UnmanagedType.I4)] int index);

		[DispId(206)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetGroupIndex();

		/// <summary>
		/// groupName is marshaled as a VARIANT, so any value the interop layer can convert, such as
		/// a string or an int, can be passed.
		/// </summary>
		[DispId(207)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int ActivateGroup([In][MarshalAs(UnmanagedType.Struct)] object groupName, [In][MarshalAs(UnmanagedType.I4)] int display);

		/// <summary>
		/// forceClearCurrentSelections is optional with a default of 0, so a call with no argument
		/// passes 0.
		/// </summary>
		[DispId(208)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PutEntityFromSelection([Optional][In][DefaultParameterValue(0)] [MarshalAs(UnmanagedType.I4)] int forceClearCurrentSelections);

		[DispId(209)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetNumSegments();

		[DispId(210)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int isHitLocationGroup();

		/// <summary>
		/// The enum return has no MarshalAs, so it comes back as the enum's underlying integer.
		/// </summary>
		[DispId(211)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		agmTypes.ansFFaceSplitType getFaceSplitType();

		/// <summary>
		/// spotPreview goes across as a raw IUnknown pointer, so any COM object can be supplied,
		/// and the callee must query it for whatever interface it needs.
		/// </summary>
		[DispId(212)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int IsSpotPresentInCurrentGrp([In][MarshalAs(UnmanagedType.IUnknown)] object spotPreview);

		[DispId(213)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessGraphicsContextMenu([In][MarshalAs(UnmanagedType.I4)] int option);

		[DispId(214)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetSplitLocGroupIndex();

		[DispId(215)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int NumSplitLocGroups();

		/// <summary>
		/// index carries only [In], and an int marshals as a 4-byte integer by default, matching
		/// the explicit I4 used elsewhere.
		/// </summary>
		[DispId(216)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSplitLocationGroup([In] int index);

		[DispId(217)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSelectionChanged();

		[DispId(218)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetFaceGroupIndex();

		[DispId(219)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void loadSegments();

		[DispId(220)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PutFaceToPostSelection([In] int grpIndex);
	}
}
