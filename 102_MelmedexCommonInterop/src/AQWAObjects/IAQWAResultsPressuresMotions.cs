/*
 * Exposes a COM object's pressures-and-motions results settings to .NET as a dual interface, so
 * the runtime can call it either through its vtable or by dispatch ID. It opens with general item
 * members (identity, name, icons, child and property counts, update state), then result-selection
 * settings and read-only outputs such as Min, Max and subtitles. Two members take an index and sit
 * beside a count property: get_Children with ChildrenCount, and GetSubtitle with NoOfSubtitles.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means no managed implementation exists; instances come from COM wrapped in a
    /// runtime callable wrapper, and the GUID must match the interface the COM object answers to,
    /// or the cast fails with InvalidCastException. Early-bound calls go through the vtable in
    /// declaration order, so members must not be reordered, inserted or removed.
    /// </summary>
    [ComImport, Guid("9D817906-36AD-48C3-84FD-7B81292C26E4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsPressuresMotions
    {
        /// <summary>
        /// Each accessor repeats its property's DispId so late-bound IDispatch calls and vtable
        /// calls reach the same member; a getter and setter share one ID, as property get and put
        /// do in IDispatch.
        /// </summary>
        [DispId(0x33)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        /// <summary>
        /// Strings cross as BSTRs both ways: the setter's argument is converted to a BSTR, and the
        /// getter's returned BSTR is converted to a managed string and freed by the marshaler.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
        [DispId(0x41)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        [DispId(0x3f)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x35)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)]
        int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer, so the receiver reaches it only through late
        /// binding; dispid goes across as a plain 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        /// <summary>
        /// C# has no named properties with parameters, so this getter, keyed by a dispid, is
        /// declared as an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAType get_UnitType([In] int dispid);
        [DispId(60)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
        /// <summary>
        /// The returned VARIANT is unpacked into whatever managed type matches its content, such as
        /// an RCW for an interface pointer or a boxed value, so callers must type-test or cast the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from this or any member here is thrown as a .NET
        /// exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        void ClearResults();
        /// <summary>
        /// Frequency and Direction are unsigned, so an int of -1 cast to uint arrives as
        /// 4294967295.
        /// </summary>
        [DispId(0x65)]
        uint Frequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)][param: In] set; }
        [DispId(0x66)]
        uint Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)][param: In] set; }
        [DispId(0x67)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMStrContour StrContour { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)][param: In] set; }
        [DispId(0x69)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMWaveContour WaveContour { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)][param: In] set; }
        [DispId(0x6a)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMPressureMeasure PressureMeasure { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)][param: In] set; }
        [DispId(0x6b)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMResultType ResultType { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)][param: In] set; }
        [DispId(0x6c)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMPhasePosition PhasePosition { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)][param: In] set; }
        [DispId(0x6d)]
        double CustomPhase { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)][param: In] set; }
        [DispId(0x6f)]
        bool Incident { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)][param: In] set; }
        [DispId(0x70)]
        bool Diffracted { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)][param: In] set; }
        [DispId(0x71)]
        bool Radiation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)][param: In] set; }
        [DispId(0x72)]
        bool Hydrostatic { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)][param: In] set; }
        [DispId(0x73)]
        bool SecondOrder { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)][param: In] set; }
        [DispId(0x74)]
        double IWaveAmp { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)][param: In] set; }
        [DispId(0x76)]
        uint NoOfSubtitles { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] get; }
        /// <summary>
        /// The text comes back through an out BSTR rather than a return value; C# callers may omit
        /// pos, and -1 from DefaultParameterValue is then passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        void GetSubtitle([In] uint Subtitle, [Out, MarshalAs(UnmanagedType.BStr)] out string pBSTR, [Optional, DefaultParameterValue(-1)] int pos);
        /// <summary>
        /// DispId 120 is decimal and equals 0x78, following GetSubtitle at 0x77, just as
        /// UptoDateState's 60 equals 0x3C.
        /// </summary>
        [DispId(120)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAPnMAboveWater AboveWater { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(120)][param: In] set; }
        /// <summary>
        /// Min and Max have getters only, so they can be read but not assigned through this
        /// interface.
        /// </summary>
        [DispId(0x79)]
        double Min { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] get; }
        [DispId(0x7a)]
        double Max { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] get; }
    }
}
