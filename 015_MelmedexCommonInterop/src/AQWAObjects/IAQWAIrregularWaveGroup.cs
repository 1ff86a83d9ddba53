/*
 * Declares a COM interop view of a native irregular wave group object, so managed code can read
 * and set its properties and call its methods. The interface is imported rather than implemented
 * in C#, and each call is forwarded through the runtime's COM wrapper to the native object.
 * Because it is dual, callers can bind early through the vtable, where member declaration order
 * fixes slot order, or late through IDispatch using the DispId values. Reordering members or
 * changing DispIds therefore breaks compatibility with the native component.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface identifier that a COM object is queried for when it is cast to
    /// this interface, so it must match the one the native component exposes.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("73cdffaf-d2b1-4b28-899f-1defe2bbe16a")]
    public interface IAQWAIrregularWaveGroup
    {
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

        [DispId(12)]
        KAQWAClassID Class { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both accessors marshal the string as a BSTR, and In on the setter makes the value flow
        /// only toward the native side.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(0x18)]
        bool IsPropagated { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x19)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }

        [DispId(0x17)]
        string LinkedItemName { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(13)]
        string Image { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(13)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(5)]
        string NameSuffix { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(6)]
        string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(14)] get; }

        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

        [DispId(2)]
        string Visibility { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] [DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(2)] set; }

        /// <summary>
        /// The object argument is passed to native code as an IDispatch pointer, and dispid is sent
        /// as a plain int.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(4)] set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }

        [DispId(0x15)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }

        [DispId(0x16)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// Indexed getters are declared as ordinary get_ methods because C# has no properties that
        /// take arguments, but they still occupy vtable slots in declaration order.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// UnmanagedType.Struct here means the native VARIANT result is converted to a managed
        /// object, so callers must cast it to the expected type.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        void StateCheck();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void StateCheckOnce();

        /// <summary>
        /// The getter and setter share DispId 0x67, and IDispatch tells them apart by the
        /// property-get or property-put invoke flag.
        /// </summary>
        [DispId(0x67)]
        double Ramping { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] get; [DispId(0x67)] [param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// The value crosses the COM boundary as the enum's underlying integer, so its values must
        /// match the native constants.
        /// </summary>
        [DispId(0x68)]
        KAQWAIWGRampingMethod RampingMethod { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [DispId(0x68)] set; }

        [DispId(0x69)]
        uint NumberOfChildWaves { [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
