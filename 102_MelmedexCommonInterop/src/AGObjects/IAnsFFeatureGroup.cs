/*
 * Declares the managed view of another COM dual interface whose members resemble those of
 * IAnsFFaceSplit but are numbered and declared in a different order, so the two cannot be used
 * interchangeably. Child returns an untyped IDispatch object. The other methods pass ints and
 * BSTRs straight to the native object, and a failing HRESULT is raised as an exception.
 */
namespace Melmedex.Common.Interop.AGObjects
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop.agmTypes;

	[ComImport]
	[Guid("bf226676-561d-44f1-a5b2-a7e0cdb43af3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IAnsFFeatureGroup
	{
		[DispId(1)]
		string Name
		{
			[DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
			[DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set;
		}

		[DispId(2)]
		int NumChildren { [DispId(2)] get; }

		[DispId(3)]
		ansFeatureState State { [DispId(3)] get; }

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Child([In] int index);

		/// <summary>
		/// IsAddingSubFeatures is declared between methods, so its getter and setter take the two
		/// vtable slots after Child. Moving it up to join the other properties would shift
		/// FeatureType and every member below it.
		/// </summary>
		[DispId(102)]
		int IsAddingSubFeatures
		{
			[DispId(102)] get;
			[DispId(102)] [param: In] set;
		}

		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int FeatureType();

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsGenerated();

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int ModelState();

		[DispId(106)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isDeleteable();

		[DispId(107)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isSuppressible();

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isSuppressed();

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int getChange();

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void setChange([In] int change);

		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int IsActive();

		[DispId(112)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isEditable();

		[DispId(113)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

		/// <summary>
		/// Unlike IAnsFFaceSplit.isCheckable, this method takes only propname, so the two
		/// interfaces cannot share a call site despite the matching name. The [In] on the ref BSTR
		/// again keeps native changes from flowing back to the caller.
		/// </summary>
		[DispId(114)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

		[DispId(115)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int probGeomPresent();

		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIcon();

		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void isValidSelection();

		/// <summary>
		/// Here the selection mode is passed directly to ProcessSelection, whereas IAnsFFaceSplit
		/// has a separate SetSelectionMode method and a ProcessSelection that takes no parameters.
		/// </summary>
		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void ProcessSelection([In] int mode);
	}
}
