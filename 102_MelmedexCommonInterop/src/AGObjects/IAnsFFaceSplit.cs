/*
 * Declares the managed view of a native COM dual interface, so .NET code can drive an object that
 * implements it through a runtime callable wrapper. The runtime matches this interface to the
 * native one by its GUID. Early-bound calls go through vtable slots in declaration order, and
 * late-bound IDispatch calls use the DispId numbers. Strings cross as BSTRs, and the enum types
 * come from the agmTypes namespace. GetFaceSplitGroup hands back IAnsFFaceSplitGroup objects,
 * which in turn return IAnsFHitLocationGroup objects. The interface holds no fields, so every call
 * goes to the native object.
 */
namespace Melmedex.Common.Interop.AGObjects
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop.agmTypes;

	/// <summary>
	/// Member order here must stay exactly as in the native interface, because early-bound calls
	/// use each member's position, with each property accessor counting as its own slot. Inserting,
	/// removing or reordering members would send every later call to the wrong native function,
	/// while the DispIds only govern late binding.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("6ac055e2-c3c9-4f35-8cfd-9cde217c903f")]
	public interface IAnsFFaceSplit
	{
		/// <summary>
		/// Both accessors carry a BSTR: on set, a managed string is copied into a native BSTR, and
		/// on get, the returned BSTR becomes a managed string.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
			[DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		[DispId(2)]
		ansFeatureState State { [DispId(2)] get; }

		[DispId(3)]
		int NumChildren { [DispId(3)] get; }

		[DispId(4)]
		int NumFaceSplitGroups { [DispId(4)] get; }

		[DispId(5)]
		int FaceSplitGroups { [DispId(5)] get; }

		/// <summary>
		/// These methods do not preserve the native signature, so a failing HRESULT surfaces as an
		/// exception and the int is the method's out value. The int flags are passed through
		/// unconverted, so callers compare them as numbers, not as bool.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsGenerated();

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FeatureType();

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int ModelState();

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isDeleteable();

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isSuppressible();

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isSuppressed();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int getChange();

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void setChange([In] int change);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsActive();

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isEditable();

		/// <summary>
		/// propname is passed by reference as a BSTR pointer, but the [In] attribute limits
		/// marshaling to the caller-to-callee direction, so any change the native side makes to the
		/// string is not copied back into the caller's variable.
		/// </summary>
		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname, [In] int groupIndex);

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int probGeomPresent();

		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIcon();

		/// <summary>
		/// Child returns a bare IDispatch object, so its interface is not fixed here. Callers cast
		/// it to the interface they expect, and a cast to one the object does not implement fails
		/// with InvalidCastException.
		/// </summary>
		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Child([In] int index);

		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isEdit();

		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSelectionMode([In] int mode);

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
		int IsVirtualMode();

		[DispId(201)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDimensionReference([In, MarshalAs(UnmanagedType.BStr)] string propname);

		/// <summary>
		/// All eight text arguments are BSTRs matched by position, so swapping two string arguments
		/// compiles but sends values into the wrong parameters; only the trailing _checked flag is
		/// an int.
		/// </summary>
		[DispId(202)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string propName, [In, MarshalAs(UnmanagedType.BStr)] string dimName, [In, MarshalAs(UnmanagedType.BStr)] string typeName, [In, MarshalAs(UnmanagedType.BStr)] string minDef, [In, MarshalAs(UnmanagedType.BStr)] string minVal, [In, MarshalAs(UnmanagedType.BStr)] string maxDef, [In, MarshalAs(UnmanagedType.BStr)] string maxVal, [In, MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);

		[DispId(203)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDimensionReferenceType([In, MarshalAs(UnmanagedType.BStr)] string propname);

		[DispId(204)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessContextMenuSelection([In] int numSelected);

		[DispId(205)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsFFaceSplitGroup GetFaceSplitGroup([In] int index);

		[DispId(206)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetGroupIndex();

		/// <summary>
		/// groupName is marshaled as a VARIANT, so a string, a number or null can be passed, and
		/// the native side decides how to read it.
		/// </summary>
		[DispId(207)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int ActivateGroup([In, MarshalAs(UnmanagedType.Struct)] object groupName, [In] int display);

		/// <summary>
		/// The default of 0 is compiled into each caller, so calling PutEntityFromSelection() sends
		/// 0, and changing the default here only affects callers once they are rebuilt.
		/// </summary>
		[DispId(208)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PutEntityFromSelection([In] int forceClearCurrentSelections = 0);

		[DispId(209)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetNumSegments();

		[DispId(210)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isHitLocationGroup();

		[DispId(211)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		ansFFaceSplitType getFaceSplitType();

		[DispId(212)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsSpotPresentInCurrentGrp([In, MarshalAs(UnmanagedType.IUnknown)] object spotPreview);

		[DispId(213)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessGraphicsContextMenu([In] int option);

		[DispId(214)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetSplitLocGroupIndex();

		[DispId(215)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int NumSplitLocGroups();

		[DispId(216)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSplitLocationGroup(int index);

		[DispId(217)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetSelectionChanged();

		[DispId(218)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetFaceGroupIndex();

		[DispId(219)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void loadSegments();

		[DispId(220)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PutFaceToPostSelection(int grpIndex);
	}
}
