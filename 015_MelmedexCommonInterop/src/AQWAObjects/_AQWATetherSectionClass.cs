/*
 * Wraps a COM class so managed code can drive it. Every member is an extern with no managed body,
 * so each get, set or call is sent by the runtime to the COM object. Most members carry the
 * IDispatch member id (DispId) that names the COM member they reach. The public virtual members
 * serve IAQWATetherSection. The explicit IAQWAObjectCommonHelper members repeat the same ids, so a
 * call through either interface reaches the same COM member. No state is kept on the managed side,
 * so every read goes to the COM object and can change between calls.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport binds instances to the COM class named by the Guid. TypeLibType 2 is FCanCreate,
    /// marking the class as creatable. ClassInterface 0 is None, so no class interface is generated
    /// and COM clients reach the object only through the implemented interfaces.
    /// </summary>
    [ComImport, Guid("53719c95-f406-49bf-be1b-0e7408b1ebd7"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class _AQWATetherSectionClass : IAQWATetherSection, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only. Its DispId 11 is the same id used by the explicit IAQWAObjectCommonHelper.ID
        /// below, so both routes read one COM property.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// The string is marshaled as a BSTR in both directions. In on the setter means the value
        /// only travels into the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

        /// <summary>
        /// 0x17 is 23, so this id sits between UptoDateState (20) and IsPropagated (24) in the
        /// shared block.
        /// </summary>
        [DispId(0x17)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Unlike the get-only explicit IAQWAObjectCommonHelper.Image below, this property has a
        /// setter. Assigning it therefore requires a class-typed reference rather than the helper
        /// interface.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so the argument must be an object COM can
        /// expose through IDispatch. 0x13 is DispId 19.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(20)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// A COM indexed property getter, exposed as a method that takes another member's id. For
        /// example, passing 0x65 (Density's id) asks about that member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Same indexing by member id as get_ParamNameByDispid, but the answer is returned as a
        /// KAQWAType value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// The result arrives as a VARIANT and is converted to a managed object. Its runtime type
        /// depends on what the COM side stores, so callers must cast before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// Opens a block of contiguous ids, 0x65 (101) through 0x6a (106), separate from the shared
        /// ids 1 to 25. The doubles pass without marshaling attributes, and the setters send values
        /// in only.
        /// </summary>
        [DispId(0x65)]
        public virtual extern double Density { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }

        [DispId(0x66)]
        public virtual extern double YoungsModulus { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }

        [DispId(0x67)]
        public virtual extern double OuterDiameter { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        [DispId(0x68)]
        public virtual extern double Thickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }

        [DispId(0x69)]
        public virtual extern double MassCoefCa { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set; }

        [DispId(0x6a)]
        public virtual extern double DragCoefCd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] [param: In] set; }

        /// <summary>
        /// Id 0x6b (107) directly follows the double block. The method takes no arguments and
        /// returns nothing, so a failing HRESULT from the COM side surfaces to the caller as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        public virtual extern void StateCheck();
        /// <summary>
        /// The explicit IAQWAObjectCommonHelper implementations start here. Each one reuses the
        /// DispId of its public counterpart, so the two paths cannot diverge on the COM side.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

        [DispId(0x17)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Get-only through this interface. Writing Image goes through the public property above,
        /// which shares DispId 13.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// The enum crosses as its underlying integer value and is read and written through DispId
        /// 4, the same id as the public UpdateType.
        /// </summary>
        [DispId(4)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        /// <summary>
        /// Shares DispId 20 with the public UptoDateState. The icon state is computed by the COM
        /// object on each read.
        /// </summary>
        [DispId(20)]
        extern Melmedex.Common.Interop.AQWAObjects.KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        /// <summary>
        /// 0x16 is 22, matching the public IsHiddenFromTree, so both report the same COM value.
        /// </summary>
        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
