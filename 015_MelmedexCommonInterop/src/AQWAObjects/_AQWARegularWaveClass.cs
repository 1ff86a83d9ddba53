/*
 * Wraps a COM coclass, identified by the GUID on the class, that exposes a regular wave object
 * through the IAQWARegularWave and IAQWAObjectCommonHelper interfaces. No member has a managed
 * body: every one is extern with InternalCall, so the runtime forwards each call to the underlying
 * COM object and marshals arguments and results across the boundary. Common object members use
 * DispIds from 1 to 25, while the wave-specific members use 0x65 to 0x6c. The helper interface is
 * implemented a second time explicitly, so calls through either interface reach the same dispatch
 * identifiers.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using global::System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with the Guid makes `new` create the COM object by that class identifier instead
    /// of a managed instance; ClassInterfaceType.None means no class interface is generated, so COM
    /// clients see only the implemented interfaces.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("4257A7C3-2D37-44CE-AB10-DFF29AED54FF"), ClassInterface(ClassInterfaceType.None)]
    public class _AQWARegularWaveClass : IAQWARegularWave, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Each DispId must match the identifier the COM type publishes, because late-bound
        /// IDispatch calls are resolved by that number; changing one redirects the call to a
        /// different COM member.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        /// <summary>
        /// Strings cross as BSTR in both directions; In on the setter means the value is passed to
        /// COM only and not copied back.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }

        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

        [DispId(23)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// The setter omits the explicit BStr attribute the getter carries, but strings on COM
        /// interop members default to BSTR as well, so both directions use the same form.
        /// </summary>
        [DispId(2)]
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }

        /// <summary>
        /// Takes a dispatch identifier and an object passed as an IDispatch pointer; both arguments
        /// are input only.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }

        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }

        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        /// <summary>
        /// 0x15 and 0x16 are 21 and 22, sitting between UptoDateState at 20 and LinkedItemName at
        /// 23 in the decimal numbering used by the other common members.
        /// </summary>
        [DispId(0x15)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// The get_ prefix with an argument is the form a parameterized COM property takes when
        /// imported as a method; the int is a dispatch identifier and the name comes back as a
        /// BSTR.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// 0x11 is 17. The child comes back as a VARIANT (UnmanagedType.Struct on an object), so
        /// the caller receives whatever managed type the variant converts to and must cast it;
        /// ChildrenCount reports how many children the object has.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);

        /// <summary>
        /// Wave-specific members start here at 0x65 (101) and run to StateCheck at 0x6c (108), kept
        /// apart from the common-object range.
        /// </summary>
        [DispId(0x65)]
        public virtual extern KAQWARegWaveType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x66)]
        public virtual extern double Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }

        [DispId(0x67)]
        public virtual extern double Amplitude { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }

        [DispId(0x68)]
        public virtual extern double Period { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }

        /// <summary>
        /// Period (0x68, 104) and Frequency (0x69, 105) are separate COM properties, each with its
        /// own setter; this wrapper holds no value and performs no conversion, so each get or set
        /// goes straight to the COM object.
        /// </summary>
        [DispId(0x69)]
        public virtual extern double Frequency { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x6a)]
        public virtual extern double Ramping { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(0x6b)]
        public virtual extern KAQWARWRampingMethod RampingMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [param: In] set; }

        /// <summary>
        /// Takes no arguments and returns nothing, so a failing HRESULT from the COM side surfaces
        /// as an exception in the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        public virtual extern void StateCheck();

        #region Unmerged

        /// <summary>
        /// These explicit implementations satisfy IAQWAObjectCommonHelper separately from the
        /// public members above and reuse the same DispIds, so a call through the helper interface
        /// reaches the same COM member as the public property of the same name.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(24)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(25)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }

        [DispId(23)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Unlike the public Image property, the helper interface exposes Image without a setter,
        /// so code holding only an IAQWAObjectCommonHelper reference cannot assign it.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; }

        #endregion

        /// <summary>
        /// Read-only and declared without a DispId attribute, unlike the other members; it is not
        /// among the explicit helper implementations, so it is reachable only through the class
        /// type.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
