using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// The AQWAMeshPinchingControl object.
	/// 
	/// </summary>
	/// <remarks>
	/// This object doesn't have an user interface,
	/// It gives the position of an ancestor of some user interfaces (like WF mesher behavior to adopt in case of mesh pinching)
	/// </remarks>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("44910ba9-bc05-4164-8d6c-df1f6b5562c8")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _AQWAMeshPinchingControlClass : IAQWAMeshPinchingControl, IAQWAObjectCommonHelper
	{
		/// <summary>
		/// Returns the unique identifier assigned by AQWA to the AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// This is a read-only property
		/// </remarks>
		[DispId(51)]
		public virtual extern uint ID
		{
			// ID is a uint assigned by AQWA; the same DispId 51 is used for the explicit helper
			// implementation below.
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Enables the client to query the type of the underlying AQWAObject.
		/// </summary>
		[DispId(52)]
		public virtual extern KAQWAClassID Class
		{
			// DispId 52 is shared with IAQWAObjectCommonHelper.Class.
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Get and set the name of the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object always possesses a name since
		/// it is undestructible ; for this reason, the client cannot modify the name
		/// </remarks>
		[DispId(1)]
		public virtual extern string Name
		{
			// The name is a BStr in both directions; the remarks state that the client cannot
			// modify it on this object even though a setter is declared.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Tells whether the underlying AQWAObject has been propagated (with a green tick) or not.
		/// </summary>
		[DispId(64)]
		public virtual extern bool IsPropagated
		{
			// DispId 64 is shared with IAQWAObjectCommonHelper.IsPropagated.
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Tells whether the AQWAObject has an AQWALink or not.
		/// </summary>
		/// <remarks>
		/// AQWALink are only created from a WorkbenchInteractor
		/// </remarks>
		[DispId(65)]
		public virtual extern bool IsLinked
		{
			// The remarks say links are created only from a WorkbenchInteractor, so this reads
			// false for objects built any other way.
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Gives the name of the linked item if any.
		/// </summary>
		[DispId(63)]
		public virtual extern string LinkedItemName
		{
			// Read only; the name is returned as a BStr.
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Get and set the name suffix of the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object always possesses a name suffix since
		/// it is undestructible ; for this reason, the client cannot modify the name suffix
		/// </remarks>
		[DispId(5)]
		public virtual extern string NameSuffix
		{
			// As with Name, the remarks state that this object's name suffix cannot be changed by
			// the client although a setter exists.
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Get and set the hash identifier for the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object always possesses an hash identifier since
		/// it is undestructible ; for this reason, the client cannot modify the hash identifier
		/// </remarks>
		[DispId(6)]
		public virtual extern string Hash
		{
			// The remarks state that the hash identifier is fixed for this object, so the setter
			// is not meant to change it.
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The name of the picture linked to the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses a picture
		/// </remarks>
		[DispId(53)]
		public virtual extern string Image
		{
			// The remarks state this object never has a picture, so callers should not rely on a
			// value being returned here.
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// The name of the picture linked to the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses a picture
		/// </remarks>
		[DispId(54)]
		public virtual extern string SelectedImage
		{
			// Read-only here and through the helper interface.
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Returns the number of objects of one type held by the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses such hold objects.
		/// </remarks>
		[DispId(55)]
		public virtual extern int ChildrenCount
		{
			// The remarks state this object holds no such objects, so this count is not expected
			// to give a usable index range for get_Children.
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the number of objects containing data held by the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses such hold objects.
		/// </remarks>
		[DispId(56)]
		public virtual extern int PropertiesCount
		{
			// DispId 56 is shared with IAQWAObjectCommonHelper.PropertiesCount.
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Enables the client to emulate an event which is called for any underlying AQWAObject when the user
		/// presses a special button bound to some data.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses such bounds.
		/// </remarks>
		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

		/// <summary>
		/// Get and set the way to update the underlying AQWAObject.
		/// 
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object always possesses a way to update since
		/// it is undestructible ; for this reason, the client cannot modify the update type
		/// </remarks>
		[DispId(4)]
		public virtual extern KAQWAUpdateType UpdateType
		{
			// The remarks state that the update type cannot be modified by the client on this
			// object.
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Get and set whether the underlying AQWAObject is shown only in beta mode.
		/// </summary>
		[DispId(7)]
		public virtual extern bool ShowIfBetaOnly
		{
			// DispId 7 is shared with IAQWAObjectCommonHelper.ShowIfBetaOnly, which has the same
			// getter and setter.
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Returns the state of the underlying AQWAObject, which can be clean, old data result or old data definition.
		/// </summary>
		[DispId(60)]
		public virtual extern KAQWAIconState UptoDateState
		{
			// The state is reported as KAQWAIconState; StateCheck evaluates it.
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Tells whether a analysis is concerned or not.
		/// 
		/// </summary>
		/// <returns>True if a analysis is concerned, False if all analysis if concerned or no analysis are concerned</returns>
		[DispId(61)]
		public virtual extern bool IsAnalysisSpecific
		{
			// The remarks say the value is false both when every analysis is concerned and when
			// none is.
			[DispId(61)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Tells you if the AQWAObject is not visibile in the Tree
		/// </summary>
		[DispId(62)]
		public virtual extern bool IsHiddenFromTree
		{
			// DispId 62 is shared with IAQWAObjectCommonHelper.IsHiddenFromTree.
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the name of a data associated to a dispid (from 681 to 689) of the underlying AQWAObject.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParamNameByDispid([In] int dispid);

		/// <summary>
		/// Returns the type of data associated to a dispid (from 681 to 689) of the underlying AQWAObject.
		/// </summary>
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern KAQWAType get_UnitType([In] int dispid);

		/// <summary>
		/// Returns one of the objects held by the underlying AQWAObject ; the parameter passed is the index of the object to be returned.
		/// </summary>
		/// <remarks>
		/// _AQWAMeshPinchingControl: The AQWAMeshPinchingControl object never possesses such hold objects.
		/// </remarks>
		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Children([In] int i);

		/// <summary>
		/// Evaluates the _state of the underlying AQWAObject.
		/// </summary>
		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StateCheck();

		/// <summary>
		/// Explicit IAQWAObjectCommonHelper members reuse the same DispIds as the public members
		/// above, so a late-bound call through either interface reaches the same COM slot; keep
		/// each pair's DispId equal when editing one of them.
		/// </summary>
		[DispId(51)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(52)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(64)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(65)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(63)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		extern string IAQWAObjectCommonHelper.NameSuffix
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		extern string IAQWAObjectCommonHelper.Hash
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Through IAQWAObjectCommonHelper, Image exposes only a getter, while the public Image
		/// property above also has a setter; code holding the helper interface cannot assign it.
		/// </summary>
		[DispId(53)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(54)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(55)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(56)]
		extern int IAQWAObjectCommonHelper.PropertiesCount
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Get and set the visibility of the underlying AQWAObject.
		/// </summary>
		public virtual extern string Visibility
		{
			// Visibility carries no DispId, unlike the other members, so it is not bound to a
			// fixed dispatch identifier here; its setter also has no BStr marshalling attribute,
			// unlike the getter.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// The helper-interface ButtonPress shares DispId 59 with the public method; both pass
		/// pDisp as an IDispatch pointer, so the argument must be a COM-visible object.
		/// </summary>
		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

		[DispId(4)]
		extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(7)]
		extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(60)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(61)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[DispId(61)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(62)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Returns the underlying parent AQWAObject's identifier.
		/// 
		/// </summary>
		/// <remarks>
		/// This is a read-only property
		/// </remarks>
		public virtual extern uint ParentID
		{
			// ParentID has no DispId and is not part of IAQWAObjectCommonHelper, so it is
			// reachable only through the class type.
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
