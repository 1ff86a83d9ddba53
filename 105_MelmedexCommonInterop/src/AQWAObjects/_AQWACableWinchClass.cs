/*
 * Exposes a COM cable-winch object to managed code. Every member is an extern InternalCall stub,
 * so the runtime forwards each property access and method call to the COM object instead of
 * running a C# body, and no state is kept on the managed side. The members cover common object
 * data (identity, naming, images, tree, update and icon state, children) and winch settings such
 * as lengths, speed, tensions and friction. The common members are implemented a second time,
 * explicitly, for IAQWAObjectCommonHelper with the same dispatch IDs.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, the Guid is the CLSID used when the class is created through COM, and
    /// FCanCreate marks it as creatable. ClassInterfaceType.None stops a generated class interface,
    /// so COM clients see only the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("767ce750-37f9-41bd-b8dc-88e9a4f29cdc"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWACableWinchClass : IAQWACableWinch, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The DispId is repeated on the accessor so that the property and its getter resolve to
        /// the same dispatch member; the same pattern holds for every property below.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// Both directions marshal as BSTR, and [In] on the setter means the string is only passed
        /// into the COM object, never copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// This public Image can be written, but the IAQWAObjectCommonHelper version further down
        /// has only a getter, so writes through that interface are not possible.
        /// </summary>
        [DispId(0x35)]
        public virtual extern string Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x36)]
        public virtual extern string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        /// <summary>
        /// Counts come back as int; get_Children further down takes an int index, and its valid
        /// range is decided by the COM object.
        /// </summary>
        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        /// <summary>
        /// The setter has no explicit MarshalAs, but strings in COM interop default to BSTR, which
        /// matches the getter's explicit BSTR return.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so the object passed must be reachable
        /// through IDispatch; dispid is a plain int handed through unchanged.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Enum values such as KAQWAUpdateType cross the boundary as their underlying integer, so a
        /// value the COM side does not know is not rejected here.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        /// <summary>
        /// This DispId is written in decimal: 60 is 0x3c, which fits between ButtonPress at 0x3b
        /// and IsAnalysisSpecific at 0x3d.
        /// </summary>
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this parameterized getter
        /// appears as a method; it takes a dispatch ID and returns a BSTR converted to a managed
        /// string.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT that the runtime converts to a
        /// boxed managed value or COM object, and callers must cast the result themselves.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// The winch-specific members start here, with dispatch IDs from 0x65 upward, apart from
        /// the common block.
        /// </summary>
        [DispId(0x65)]
        public virtual extern KAQWAWinchType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }

        /// <summary>
        /// The selection is an unsigned ID-like value, the same type as ID, so negative values
        /// cannot be passed.
        /// </summary>
        [DispId(0x66)]
        public virtual extern uint CableSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }

        /// <summary>
        /// These double settings are passed straight to the COM object; no range or sign check
        /// happens on the managed side, so any validation or failure comes from the COM call.
        /// </summary>
        [DispId(0x67)]
        public virtual extern double StartTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        [DispId(0x68)]
        public virtual extern double FinalLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }

        [DispId(0x69)]
        public virtual extern double Speed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set; }

        [DispId(0x6a)]
        public virtual extern double MaxTension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] [param: In] set; }

        [DispId(0x6b)]
        public virtual extern double AddLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [param: In] set; }

        [DispId(0x6c)]
        public virtual extern double WIFriction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] [param: In] set; }

        [DispId(0x6d)]
        public virtual extern double POFriction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] [param: In] set; }

        /// <summary>
        /// WinchTension can be written, while WITension and POTension at 0x70 and 0x71 are
        /// read-only. 0x6f, between them, belongs to StateCheck.
        /// </summary>
        [DispId(0x6e)]
        public virtual extern double WinchTension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6e)] [param: In] set; }

        [DispId(0x70)]
        public virtual extern double WITension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] get; }

        [DispId(0x71)]
        public virtual extern double POTension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] get; }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing; a failing HRESULT from the COM side
        /// surfaces as an exception in the caller.
        /// </summary>
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void StateCheck();
        /// <summary>
        /// These explicit implementations give IAQWAObjectCommonHelper its own entries. Because
        /// they reuse the public members' dispatch IDs, a call through either route reaches the
        /// same COM member.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }

        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; }

        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// Same dispatch ID and marshaling as the public ButtonPress, so both routes pass dispid
        /// and pDisp identically.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }

        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// ParentID sits outside the helper block and carries no DispId attribute, unlike every
        /// other member; it is a read-only uint getter supplied by the runtime.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
