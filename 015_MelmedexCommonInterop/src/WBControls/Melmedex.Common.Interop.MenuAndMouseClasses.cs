/*
 * Declares runtime-callable wrapper classes for COM objects for a menu, a menu item, a menu
 * collection and mouse event arguments. Each class is a ComImport coclass: constructing one with
 * new asks COM to create the object whose CLSID is in its Guid attribute. Every member is extern
 * with InternalCall, so the call goes straight to that COM object through the interface it
 * implements and never runs managed code. Properties and methods carry the DispId values of the
 * COM interface, and BSTR, VARIANT and interface marshaling is spelled out on each parameter and
 * return.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers should work
    /// through IWBMenu rather than the class type.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0fdf47a9-be78-45a7-bb07-fb4d51b2d1f2")]
    public class _WBMenuClass : IWBMenu
    {
        [DispId(1)]
        public virtual extern MenuItemType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        
        [DispId(2)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(3)]
        public virtual extern bool Enable { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        
        /// <summary>
        /// Only a getter is declared, so callers read the item collection and change it through the
        /// returned object; they cannot replace it.
        /// </summary>
        [DispId(4)]
        public virtual extern IWBMenuItems MenuItems { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// The image list is passed as a COM interface pointer in both directions; the setter takes
        /// any IWBImageList implementation.
        /// </summary>
        [DispId(5)]
        public virtual extern IWBImageList ImageList { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        
        [DispId(6)]
        public virtual extern ICommandContainer CommandContainer { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Both coordinates are marshaled as VARIANTs, so any boxed value can be passed; whether it
        /// is accepted or converted is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void TrackPopupMenu([In, MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In, MarshalAs(UnmanagedType.Struct)] object i_vntYPos);
        
        /// <summary>
        /// Takes the same VARIANT positions as TrackPopupMenu but returns an int from the COM call,
        /// which the other overload discards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern int TrackPopupMenu2([In, MarshalAs(UnmanagedType.Struct)] object i_vntXPos, [In, MarshalAs(UnmanagedType.Struct)] object i_vntYPos);
        
        [DispId(9)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In] set; }
    }

    /// <summary>
    /// Implements two COM interfaces on one object; members of both are forwarded to the same
    /// underlying COM instance.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("954575ec-bd58-4b13-b3fa-f4ca1765964e")]
    public class _WBMenuItemClass : IWBMenuItem, IWBProvideInternalID
    {
        [DispId(1)]
        public virtual extern MenuItemType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        
        [DispId(2)]
        public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// Read-only here; the separate InternalID below is writable and is a different property.
        /// </summary>
        [DispId(3)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        
        [DispId(4)]
        public virtual extern bool Enable { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        
        [DispId(5)]
        public virtual extern bool Check { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
        
        [DispId(6)]
        public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In] set; }
        
        [DispId(7)]
        public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(8)]
        public virtual extern string StatusBarText { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(9)]
        public virtual extern string BmpFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(10)]
        public virtual extern bool Radio { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [param: In] set; }
        
        [DispId(11)]
        public virtual extern bool Group { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void Click();
        
        /// <summary>
        /// Marshaled as a VARIANT, so a caller can store any value COM can represent and read it
        /// back as object.
        /// </summary>
        [DispId(13)]
        public virtual extern object Tag { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        
        /// <summary>
        /// Getter only: the delegate object is owned by the menu item, and callers use what it
        /// returns rather than assigning a new one.
        /// </summary>
        [DispId(14)]
        public virtual extern IAnsDelegate OnClick { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(15)]
        public virtual extern IAnsDelegate OnPopup { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(16)]
        public virtual extern bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [param: In] set; }
        
        /// <summary>
        /// Unlike the other members it has no DispId, so it is reached only through the
        /// IWBProvideInternalID interface and not by dispatch ID.
        /// </summary>
        public virtual extern int InternalID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// Collection wrapper that also implements IEnumerable, so foreach works over the COM
    /// collection.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2e4ebbf4-af44-4d23-b02a-111a779b450d")]
    public class _WBMenusClass : IWBMenus, IEnumerable
    {
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        
        /// <summary>
        /// DispId 0 is the COM default member, so late-bound callers can index the collection
        /// directly; the index is a VARIANT, letting a number or other value be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBMenu Item([In, MarshalAs(UnmanagedType.Struct)] object i_vntIndex);
        
        /// <summary>
        /// DispId -4 is the standard new-enumerator ID; the custom marshaler wraps the COM
        /// IEnumVARIANT it returns as a .NET IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// The caption goes over as a BSTR and the COM side returns the created menu as an
        /// interface.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IWBMenu Add([In, MarshalAs(UnmanagedType.BStr)] string i_bstrCaption);
        
        /// <summary>
        /// Takes the same kind of VARIANT index as Item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object i_vntIndex);
    }

    /// <summary>
    /// Public getters come from IWBMouseEventArgs, while the matching setters are explicit
    /// IWBMouseEventArgsIUO members. Ordinary callers therefore see read-only values, and only code
    /// that casts to IWBMouseEventArgsIUO can write them.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8b459287-17ca-456a-a36a-b8ad95bb79bf")]
    public class _WBMouseEventArgsClass : IWBMouseEventArgs, IWBMouseEventArgsIUO
    {
        [DispId(1)]
        public virtual extern short Button { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        
        [DispId(2)]
        public virtual extern short Modifiers { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; }
        
        [DispId(3)]
        public virtual extern int X { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        
        [DispId(4)]
        public virtual extern int Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }
        
        [DispId(5)]
        public virtual extern short Delta { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }
        
        /// <summary>
        /// Uses DispId 1, the same as the public Button getter, so both refer to one dispatch
        /// property on the COM object.
        /// </summary>
        [DispId(1)]
        extern short IWBMouseEventArgsIUO.Button { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In] set; }
        
        [DispId(2)]
        extern short IWBMouseEventArgsIUO.Modifiers { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        
        /// <summary>
        /// X here and X above both use DispId 3; for example, setting X through this interface and
        /// reading X through the public getter address the same dispatch property.
        /// </summary>
        [DispId(3)]
        extern int IWBMouseEventArgsIUO.X { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In] set; }
        
        [DispId(4)]
        extern int IWBMouseEventArgsIUO.Y { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        
        /// <summary>
        /// Delta, like Button and Modifiers, is a 16-bit short, while X and Y are 32-bit ints;
        /// values written here must fit that range.
        /// </summary>
        [DispId(5)]
        extern short IWBMouseEventArgsIUO.Delta { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In] set; }
    }
}
