using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Declared as a dual COM interface, so callers can use either the vtable or IDispatch with the
    /// DispIds below, and members must stay in their declared order because that order fixes the
    /// vtable slots.
    /// </summary>
    [ComImport, Guid("8DB87D2E-A446-4FA0-9765-ED3E59F099EE"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAConnections
    {
        /// <summary>
        /// The same DispId appears on each property and on its accessors, so late-bound calls by id
        /// and vtable calls reach the same member.
        /// </summary>
        [DispId(51)]
        uint ID { [DispId(51)]get; }

        [DispId(52)]
        KAQWAClassID Class { [DispId(52)]get; }

        /// <summary>
        /// Strings cross as BSTRs in both directions, and the setter's In marks the value as passed
        /// only into the object.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get;[DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(64)]
        bool IsPropagated { [DispId(64)]get; }

        [DispId(65)]
        bool IsLinked { [DispId(65)]get; }

        [DispId(63)]
        string LinkedItemName { [DispId(63)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(5)]
        string NameSuffix { [DispId(5)][return: MarshalAs(UnmanagedType.BStr)]get;[DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(6)]
        string Hash { [DispId(6)][return: MarshalAs(UnmanagedType.BStr)]get;[DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(53)]
        string Image { [DispId(53)][return: MarshalAs(UnmanagedType.BStr)]get;[DispId(53)][param: In, MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(54)]
        string SelectedImage { [DispId(54)][return: MarshalAs(UnmanagedType.BStr)]get; }

        [DispId(55)]
        int ChildrenCount { [DispId(55)]get; }

        [DispId(56)]
        int PropertiesCount { [DispId(56)]get; }

        /// <summary>
        /// The second argument is passed as an IDispatch pointer.
        /// </summary>
        [DispId(59)]
        void ButtonPress([In]int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4)]get;[DispId(4)][param: In]set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7)]get;[DispId(7)][param: In]set; }

        [DispId(60)]
        KAQWAIconState UptoDateState { [DispId(60)]get; }

        [DispId(61)]
        bool IsAnalysisSpecific { [DispId(61)]get; }

        [DispId(62)]
        bool IsHiddenFromTree { [DispId(62)]get; }

        /// <summary>
        /// The result comes back as a VARIANT unpacked into object, so callers must cast it to the
        /// concrete type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(57)]
        object get_Children([In]int i);
    }
}
