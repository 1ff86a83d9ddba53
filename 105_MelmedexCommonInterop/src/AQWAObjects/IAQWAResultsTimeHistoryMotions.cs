/*
 * Declares a dual COM interface for reading and setting the identity, naming, status and display
 * properties of a native object, reading its child items and clearing its results. ComImport with
 * the Guid lets the runtime wrap a COM object cast to this type. Each call then goes through the
 * native vtable, and the DispId values serve late-bound IDispatch callers. No state is kept on the
 * managed side.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsDual puts the IUnknown and IDispatch slots first, and the members below fill the
    /// next slots in declaration order. Moving, inserting or removing a member shifts every later
    /// slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("7138a180-2082-4110-a0d1-aa180c7a0d0f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAResultsTimeHistoryMotions
    {
        [DispId(0x33)] uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)] KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        /// <summary>
        /// Strings cross as BSTR in both directions. The marshaler turns the returned BSTR into a
        /// managed string and frees it, and the setter allocates a BSTR for the value it passes in.
        /// </summary>
        [DispId(1)] string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x40)] bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
        [DispId(0x41)] bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        [DispId(0x3f)] string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)] string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)] string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x35)] string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)] string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)] int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)] int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)] KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)] bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        /// <summary>
        /// C# cannot declare a property getter that takes an argument, so this one is a method that
        /// keeps the COM get_ prefix; the same applies to get_UnitType and get_Children.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);
        [DispId(60)] KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)] bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)] bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
        /// <summary>
        /// The child comes back as a VARIANT unpacked into object, so callers must cast it to the
        /// interface they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x51)]
        void ClearResults();
        [DispId(0x7b)] bool IsAnimating { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] [param: In] set; }
    }
}
