/*
 * Declares two COM interfaces through which managed code calls objects living in an external COM
 * server; neither has a managed implementation, so calls on them are marshalled out through the
 * runtime. Both are dual, so a member can be reached early-bound through the vtable by declaration
 * order, or late-bound by its DispId. They open with the same members under the same DispIds, so
 * code that touches only that block can treat either object alike. Each then adds its own members
 * from DispId 101 upward.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes a cast to this type issue QueryInterface for that interface
    /// identifier on the native object. Member order below must match the server's vtable:
    /// inserting, removing or reordering members shifts each later slot, and early-bound calls
    /// would reach the wrong native method.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("f911a52d-0971-4512-9202-964dd3ea3474")]
    public interface IAQWAComment
    {
        /// <summary>
        /// Unsigned, so identifiers above int.MaxValue come through without turning negative.
        /// </summary>
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// Sent as a BSTR both ways, and the runtime converts the returned BSTR to a managed
        /// string. The getter and setter each take their own vtable slot, so adding or removing an
        /// accessor here also shifts later slots.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(24)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(13)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Pairs with get_Children: a caller reads this count, then asks for each child by index.
        /// The valid index range is set by the server, not here.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        /// <summary>
        /// pDisp is sent as an IDispatch pointer, so a managed object passed here reaches the
        /// server through a COM-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
        /// <summary>
        /// Takes a DispId as a plain int and returns a string for it. The get_ prefix follows the
        /// COM pattern for a getter that takes an argument, which is why it is declared as a method
        /// rather than a property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Returns a KAQWAType enum value for the given DispId, passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT. The runtime converts it to
        /// whatever the variant holds, for example a runtime-callable wrapper for a COM object or a
        /// boxed number, so callers must test or cast the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        /// <summary>
        /// From DispId 101 on, members belong only to this interface. The same numbers name
        /// different members on IAQWAComposite (101 is AuthorName here but Mass there), so
        /// late-bound code must know which interface it holds before dispatching by number.
        /// </summary>
        [DispId(101)]
        string AuthorName { [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(101)] set; }
        [DispId(104)]
        string PreSolvePythonScript { [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(104)] set; }
        [DispId(105)]
        string PostSolvePythonScript { [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(105)] set; }
        /// <summary>
        /// Takes and returns nothing. Without PreserveSig, a failure HRESULT from the server
        /// surfaces as a managed exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        void StateCheck();
        [DispId(103)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(103)] set; }
        [DispId(106)]
        KAQWAInit InitCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(106)] get; }
    }

    /// <summary>
    /// Follows the same interop rules as IAQWAComment, but its own Guid names a distinct interface
    /// to QueryInterface.
    /// </summary>
    [ComImport]
    [Guid("075520e8-1d68-415b-96ec-20d483ea9489")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAComposite
    {
        /// <summary>
        /// Some DispIds in this interface are written in hexadecimal; 0x18 is 24, 0x13 is 19 and
        /// 0x11 is 17, so the shared block matches IAQWAComment number for number.
        /// </summary>
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(0x18)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x17)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(13)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] set; }
        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] set; }
        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(0x15)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        /// <summary>
        /// Doubles are passed as 8-byte values.
        /// </summary>
        [DispId(0x65)]
        double Mass { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] set; }
        [DispId(0x66)]
        double ECSA { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] set; }
        [DispId(0x67)]
        double StiffnessEA { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] set; }
        [DispId(0x68)]
        double MaxTension { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] set; }
        /// <summary>
        /// DispId 0x69 (105) is skipped between MaxTension and MassCoefCa. A member given that
        /// number would not disturb late-bound callers, but its position would still change the
        /// vtable.
        /// </summary>
        [DispId(0x6a)]
        double MassCoefCa { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] set; }
        [DispId(0x6b)]
        double DragCoefCd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] set; }
        [DispId(0x6c)]
        double EquivDiam { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] set; }
        [DispId(0x6d)]
        double InlineDragCd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] set; }
        /// <summary>
        /// 0x6e (110) is skipped here because StateCheck below uses it.
        /// </summary>
        [DispId(0x6f)]
        double BendingStiffness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] set; }
        [DispId(0x70)]
        double AxialStiffnessCoeffA { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] set; }
        [DispId(0x71)]
        double AxialStiffnessCoeffB { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] set; }
        [DispId(0x72)]
        double AxialStiffnessCoeffC { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] set; }
        /// <summary>
        /// StateCheck is 110 here but 102 on IAQWAComment, so late-bound callers must use the
        /// DispId of the interface they actually hold. As the last member, it takes the final
        /// vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void StateCheck();
    }
}
