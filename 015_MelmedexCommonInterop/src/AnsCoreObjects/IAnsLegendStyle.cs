/*
 * Describes a dual COM legend style: its name and identity, contour count and values, colours,
 * labels, numeric display, and the rule collection returned by Rules. Per-index values, labels and
 * automatic flags are COM properties with parameters, so each is split into set_ and get_ methods
 * that share one DispId. Calls go through the vtable in declaration order, so members must not be
 * reordered, and none may be added or removed in the middle.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;


    [Guid("d90c12de-6e06-490c-b434-c4c9ddfad766")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAnsLegendStyle
    {
        [DispId(1)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(2)]
        string GUID { [return: MarshalAs(UnmanagedType.BStr)] get; }
        
        [DispId(4)]
        bool Global { get; [param: In] set; }
        
        /// <summary>
        /// unitSystem and unitType are passed as plain 4-byte integers. The put accessor is
        /// declared before the get, and that order must match the COM vtable.
        /// </summary>
        [DispId(6)]
        void set_Value([In] int index, [In] [MarshalAs(UnmanagedType.I4)] int unitSystem, [In] [MarshalAs(UnmanagedType.I4)] int unitType, [In] double newVal);
        
        [return: MarshalAs(UnmanagedType.R8)]
        [DispId(6)]
        double get_Value([In] int index, [In] [MarshalAs(UnmanagedType.I4)] int unitSystem, [In] [MarshalAs(UnmanagedType.I4)] int unitType);
        
        /// <summary>
        /// EditorBrowsable hides both Color accessors from IntelliSense, but they still hold vtable
        /// slots, so removing them would shift every later member.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(7)]
        void set_Color([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(7)]
        void get_Color([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        [DispId(8)]
        LegendMode Mode { get; [param: In] set; }
        
        [DispId(9)]
        LegendOrientation Orientation { get; [param: In] set; }
        
        [DispId(10)]
        int NumContours { get; [param: In] set; }
        
        [DispId(11)]
        LegendIndBands IndependentBands { get; [param: In] set; }
        
        [DispId(13)]
        LegendColorMode ColorMode { get; [param: In] set; }
        
        [DispId(14)]
        AnsNumericMode NumericMode { get; [param: In] set; }
        
        [DispId(15)]
        int SignificantDigits { get; [param: In] set; }
        
        [DispId(17)]
        IAnsLegendRuleColl Rules { [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        [DispId(21)]
        bool Editable { get; [param: In] set; }
        
        [DispId(22)]
        bool Log { get; [param: In] set; }
        
        [DispId(23)]
        void set_Label([In] [MarshalAs(UnmanagedType.I4)] int index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(23)]
        string get_Label([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        /// <summary>
        /// VariantBool marshals the flag as a 2-byte VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(24)]
        void set_AutomaticColor([In] [MarshalAs(UnmanagedType.I4)] int index, [In] [MarshalAs(UnmanagedType.VariantBool)] bool newVal);
        
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(24)]
        bool get_AutomaticColor([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        [DispId(25)]
        void set_AutomaticValue([In] [MarshalAs(UnmanagedType.I4)] int index, [In] [MarshalAs(UnmanagedType.VariantBool)] bool newVal);
        
        [return: MarshalAs(UnmanagedType.VariantBool)]
        [DispId(25)]
        bool get_AutomaticValue([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        [DispId(26)]
        bool NamedStyle { get; [param: In] set; }
        
        [DispId(27)]
        bool Transparency { get; [param: In] set; }
        
        [return: MarshalAs(UnmanagedType.R8)]
        [DispId(50)]
        double GetValue([In] [MarshalAs(UnmanagedType.I4)] int index, [In] double resultMin, [In] double resultMax, [In] [MarshalAs(UnmanagedType.I4)] int unitSystem, [In] [MarshalAs(UnmanagedType.I4)] int unitType);
        
        /// <summary>
        /// pVals is passed in only as an IAnsDoubleColl interface pointer, so the COM object
        /// receives the collection object itself rather than a marshaled array.
        /// </summary>
        [DispId(54)]
        void SetValues([MarshalAs(UnmanagedType.Interface), In] IAnsDoubleColl pVals);
        
        [DispId(55)]
        void InsertValue([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        [DispId(56)]
        void RemoveValue([In] [MarshalAs(UnmanagedType.I4)] int index);
        
        /// <summary>
        /// Clone returns a separate runtime callable wrapper for the new COM object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(60)]
        IAnsLegendStyle Clone();
        
        /// <summary>
        /// FactoryStyle has only a getter, so this declaration defines no put slot for it.
        /// </summary>
        [DispId(70)]
        bool FactoryStyle { get; }
        
        [DispId(71)]
        IAnsBSTRColl UsedBy { [return: MarshalAs(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// pStart and pEnd are out-only 4-byte integers written by the COM object. Their values on
        /// entry are not sent.
        /// </summary>
        [DispId(80)]
        void GetApplicableContours([In] double resultMin, [In] double resultMax, [MarshalAs(UnmanagedType.I4), Out] out int pStart, [MarshalAs(UnmanagedType.I4), Out] out int pEnd);
        
        [DispId(81)]
        bool EnhLinear { get; [param: In] set; }
        
        [DispId(82)]
        bool AutoUpdateCustom { get; [param: In] set; }
    }
}
