/*
 * Exposes a COM-created cable-failure object to managed code as a runtime-callable wrapper: no
 * member has a managed body, and each call is forwarded by the runtime to the underlying COM
 * object. The class implements IAQWACableFailure and IAQWAObjectCommonHelper. It has one public
 * set of members for the common object state (identity, naming, tree display, child access) and a
 * second set that implements the helper interface explicitly with the same dispatch identifiers. A
 * few further members describe the failure itself: which cable, its mode, its time and two force
 * values.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport makes `new` create the COM object registered under this Guid, and FCanCreate marks
    /// the type as creatable. ClassInterfaceType.None means no class interface is generated, so COM
    /// callers reach the object only through the two implemented interfaces.
    /// </summary>
    [Guid("316263A8-5B36-43D5-9873-5BA48D863B69"), TypeLibType(TypeLibTypeFlags.FCanCreate), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class _AQWACableFailureClass : IAQWACableFailure, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// The value is read-only and typed uint. The explicit helper ID further down uses 0x33,
        /// which is 51, so both declarations address the same dispatch member.
        /// </summary>
        [DispId(51)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }

        [DispId(52)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }

        /// <summary>
        /// Strings cross the boundary as BSTR in both directions. DispId 1 is reused by the helper
        /// Name, so a rename through either interface changes the same value.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(64)]
        public virtual extern bool IsPropagated { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(65)] get; }

        /// <summary>
        /// Read-only, so a linked item's name can only be observed here, never assigned.
        /// </summary>
        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(5)]
        public virtual extern string NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }

        [DispId(6)]
        public virtual extern string Hash { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x35)]
        public virtual extern string Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x36)]
        public virtual extern string SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        public virtual extern int PropertiesCount { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The setter names no MarshalAs. The default for strings on COM interfaces is already
        /// BSTR, which matches the getter's explicit return marshaling.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        /// <summary>
        /// The object argument is passed as an IDispatch pointer, so whatever is supplied must be
        /// usable through late binding on the COM side. The int is a dispatch identifier, the same
        /// kind of number used in the DispId attributes here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [param: In] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// Takes a dispatch identifier, for example 0x65 (101), the one declared on FailingCable,
        /// and returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Uses the same dispatch-identifier argument as get_ParamNameByDispid, but returns a
        /// KAQWAType value instead of a string.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is marshaled as a VARIANT (UnmanagedType.Struct), so the caller gets a plain
        /// object and must cast it to whatever type the COM side placed in it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// The failure-specific members take the consecutive identifiers 0x65 to 0x6a (101 to 106).
        /// This keeps them clear of the common-object identifiers, which in this class stay at or
        /// below 0x41.
        /// </summary>
        [DispId(0x65)]
        public virtual extern uint FailingCable { [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] set; }

        [DispId(0x66)]
        public virtual extern KAQWACableFailMode FailureMode { [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read and written as a double with no conversion in managed code. Any unit or range check
        /// is left to the COM object.
        /// </summary>
        [DispId(0x67)]
        public virtual extern double FailureTime { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [param: In] [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// FailureForce1 and FailureForce2 are separate doubles on adjacent identifiers 0x68 and
        /// 0x69. Assigning one does not touch the other on the managed side.
        /// </summary>
        [DispId(0x68)]
        public virtual extern double FailureForce1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [param: In] [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x69)]
        public virtual extern double FailureForce2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so any outcome can only surface through the
        /// object's properties or a COM error raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        public virtual extern void StateCheck();

        /// <summary>
        /// Explicit implementations are reached only through an IAQWAObjectCommonHelper reference.
        /// Their identifiers equal the public ones: 0x33 is 51, 0x34 is 52, 0x40 is 64 and 0x41 is
        /// 65. Either path therefore dispatches to the same members.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [DispId(0x41), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [return: MarshalAs(UnmanagedType.BStr)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Unlike the public Image, the helper view declares only a getter, so code holding the
        /// helper interface can read the image but not assign it.
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] get; }

        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] get; }

        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Setter and getter appear in the reverse order from the public UpdateType. Accessor order
        /// does not affect binding, which goes by DispId 4 in both places.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [param: In] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// This is the only member here without a DispId attribute. Like the rest, it is an extern
        /// getter whose call is handled by the runtime rather than by managed code.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
