/*
 * Declares a COM interface that lets managed code read and set the properties of an unmanaged
 * regular-wave object; the runtime supplies no managed implementation. A COM object obtained
 * elsewhere is cast to this interface, and each member call is then forwarded to the native
 * object. Because the interface is dual, a member can be reached by vtable position or through
 * IDispatch by its DispId, so both the declaration order and the DispId numbers must match the
 * native type definition.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID passed to QueryInterface when an object is cast to this type;
    /// if the native object does not expose it, the cast throws InvalidCastException. Keep the
    /// members in this order, since vtable calls are bound by position, not by name.
    /// </summary>
    [ComImport, Guid("d41cc29e-bb25-470c-9a4d-c84f7cccdc42"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWARegularWave
    {
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// Strings cross as BSTRs, so the interop marshaler allocates and frees a native copy on
        /// every get and set; the results interface uses the same DispId 1 for Name.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x18)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x17)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(13)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [DispId(2)]
        string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In] set; }
        /// <summary>
        /// The object argument is marshaled as an IDispatch pointer, so a managed object passed
        /// here has to be exposable to COM through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(0x15)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// C# cannot declare a named property that takes an argument, so this parameterized getter
        /// appears as a plain method with the get_ prefix; the returned BSTR becomes a managed
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// The return value is marshaled from a VARIANT, so the managed result may be a boxed
        /// number, a string or a COM object wrapper, and callers must cast it themselves.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        /// <summary>
        /// The members from here to the end use DispIds 0x65 to 0x6c, that is 101 to 108, which
        /// late-bound callers must use to reach them.
        /// </summary>
        [DispId(0x65)]
        KAQWARegWaveType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }
        [DispId(0x66)]
        double Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [param: In] set; }
        [DispId(0x67)]
        double Amplitude { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In] set; }
        [DispId(0x68)]
        double Period { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [param: In] set; }
        [DispId(0x69)]
        double Frequency { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [param: In] set; }
        [DispId(0x6a)]
        double Ramping { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] [param: In] set; }
        [DispId(0x6b)]
        KAQWARWRampingMethod RampingMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [param: In] set; }
        /// <summary>
        /// No value comes back, so a failing HRESULT from the native call surfaces only as a
        /// managed exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void StateCheck();
    }
}
