/*
 * Declares the managed view of a COM model item, so .NET code can read and set its name, suffix,
 * hash, image, update type and beta flag, and read its link, propagation and tree state and its
 * child and property counts. The interface is dual: each member is reached either through its
 * vtable slot, which follows declaration order, or through IDispatch by its DispId. Strings cross
 * as BSTRs, and children are fetched one at a time by index.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface IID on the COM side, or casting a wrapper to this
    /// interface fails; reordering members would shift vtable slots.
    /// </summary>
    [ComImport, Guid("b31d8cac-1118-4e0f-b7a7-9d19e430d544"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAModel
    {
        /// <summary>
        /// The DispId on each property must match the one on its accessors.
        /// </summary>
        [DispId(0x33)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        /// <summary>
        /// The setter marks the BSTR as In, so the string is only passed inward.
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
        /// pDisp is marshaled as an IDispatch pointer, so the argument must be exposable through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        /// <summary>
        /// 60 is decimal, equal to 0x3c, which fills the gap between 0x3b and 0x3d.
        /// </summary>
        [DispId(60)]
        Melmedex.Common.Interop.AQWAObjects.KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
        /// <summary>
        /// The result is marshaled as a VARIANT, so its managed type depends on what the COM side
        /// stores and callers must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)][return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
    }
}
