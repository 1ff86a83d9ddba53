/*
 * Wraps a COM coclass for a line body data object so managed code can create it and read or set
 * its values through runtime-generated COM calls. Every member is extern with no managed body: the
 * runtime forwards each call to the COM object, marshals strings as BSTRs and turns a failing
 * HRESULT into an exception. The public members and the explicit IAQWAObjectCommonHelper members
 * carry matching DispIds, so the same-numbered member is reached through either view. No state is
 * held on the managed side; every value comes from the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
	/// <summary>
	/// Because of ComImport, constructing this class makes the runtime create the COM object
	/// registered under this Guid, so construction throws if that registration is absent.
	/// ClassInterfaceType.None means no class interface is generated, and calls go through the
	/// listed interfaces.
	/// </summary>
	[ComImport]
	[Guid("671aec50-117c-4257-b5e8-75a5af2afcd9")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class _AQWALineBodyDataClass : IAQWALineBodyData, IAQWAObjectCommonHelper
	{
		/// <summary>
		/// ID is read-only and unsigned 32-bit, so it can never be negative on the managed side.
		/// </summary>
		[DispId(11)]
		public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

		[DispId(12)]
		public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

		[DispId(1)]
		public virtual extern string Name
		{
			// The returned BSTR is converted to a managed string by the marshaler.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// In on the setter means the string flows only into the COM call, and nothing comes
			// back through the parameter.
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(24)]
		public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; }

		[DispId(25)]
		public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

		[DispId(23)]
		public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(5)]
		public virtual extern string NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		public virtual extern string Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(13)]
		public virtual extern string Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// SelectedImage has only a getter, unlike Image, so it can be read but not assigned
		/// through this class.
		/// </summary>
		[DispId(14)]
		public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(15)]
		public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

		public virtual extern string Visibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The setter has no MarshalAs attribute, so the default COM string marshaling, which
			// is BSTR, applies.
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The dispid argument is a plain int, and pDisp is handed over as an IDispatch pointer. A
		/// managed object passed here reaches the COM side through a COM callable wrapper.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		/// <summary>
		/// UpdateType is passed across as the underlying integer of KAQWAUpdateType.
		/// </summary>
		[DispId(4)]
		public virtual extern KAQWAUpdateType UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(7)]
		public virtual extern bool ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			set;
		}

		[DispId(20)]
		public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

		[DispId(21)]
		public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; }

		[DispId(22)]
		public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; }

		/// <summary>
		/// The result arrives as a VARIANT and is converted to a managed object, so callers must
		/// cast it. No range check is made on i on the managed side, and any bounds handling is
		/// left to the COM object.
		/// </summary>
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Children([In] int i);

		public virtual extern uint ParentID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// StateCheck takes and returns nothing, so its whole effect happens inside the COM object.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StateCheck();

		/// <summary>
		/// The IAQWAObjectCommonHelper members from here on are implemented explicitly. They can
		/// only be reached through a reference typed as that interface, and they reuse the public
		/// members' DispIds.
		/// </summary>
		[DispId(11)]
		extern uint IAQWAObjectCommonHelper.ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(11)]
			get;
		}

		[DispId(12)]
		extern KAQWAClassID IAQWAObjectCommonHelper.Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			get;
		}

		[DispId(1)]
		extern string IAQWAObjectCommonHelper.Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(24)]
		extern bool IAQWAObjectCommonHelper.IsPropagated
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(24)]
			get;
		}

		[DispId(25)]
		extern bool IAQWAObjectCommonHelper.IsLinked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(25)]
			get;
		}

		[DispId(23)]
		extern string IAQWAObjectCommonHelper.LinkedItemName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(5)]
		extern string IAQWAObjectCommonHelper.NameSuffix
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(6)]
		extern string IAQWAObjectCommonHelper.Hash
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Through the helper interface Image is read-only, while the public Image also has a
		/// setter, so assigning it needs a reference of this class type.
		/// </summary>
		[DispId(13)]
		extern string IAQWAObjectCommonHelper.Image
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(14)]
		extern string IAQWAObjectCommonHelper.SelectedImage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(14)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(15)]
		extern int IAQWAObjectCommonHelper.ChildrenCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			get;
		}

		/// <summary>
		/// Here the MethodImpl attribute comes before DispId, but attribute order does not change
		/// how the call is dispatched.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In][MarshalAs(UnmanagedType.IDispatch)] object pDisp);

		[DispId(4)]
		extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			set;
		}

		[DispId(7)]
		extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			set;
		}

		[DispId(20)]
		extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(20)]
			get;
		}

		[DispId(21)]
		extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(21)]
			get;
		}

		[DispId(22)]
		extern bool IAQWAObjectCommonHelper.IsHiddenFromTree
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(22)]
			get;
		}
        /// <summary>
        /// PropertiesCount is the only member whose MethodImpl also sets MethodCodeType.Runtime,
        /// which marks its getter as supplied by the runtime. It is public and read-only.
        /// </summary>
        [DispId(56)]
        public virtual extern int PropertiesCount { [DispId(56)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

	}
}
