/*
 * Declares the dual COM interface for a snapshot object. It has the same identity, naming, status
 * and child-access members as IAQWAResultsTimeHistoryMotions, plus Text, ImagePath and four calls
 * with no return value, two of which take a file path. The runtime wraps the native object when it
 * is cast to this type, and every call goes straight through the COM vtable with no managed state
 * in between.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The shared members use the same DispIds as IAQWAResultsTimeHistoryMotions, but here
    /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree come before get_ParamNameByDispid and
    /// get_UnitType. That makes the two vtable layouts differ, so the shared members cannot move
    /// into one common base interface without breaking one of them.
    /// </summary>
    [ComImport, Guid("086c68a5-079c-4866-bb89-b2eccc237a70"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWASnapshot
    {
        [DispId(0x33)] uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        [DispId(0x34)] KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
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
        /// <summary>
        /// pDisp is passed as an IDispatch pointer, so any managed object given here must be
        /// exposable to COM through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)] KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        [DispId(7)] bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        [DispId(60)] KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)] bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)] bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void StateCheck();
        [DispId(0x65)] string Text { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x67)] string ImagePath { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The path crosses as a BSTR and nothing comes back. None of these members uses
        /// PreserveSig, so a failing HRESULT from the server surfaces as a COMException rather than
        /// a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        void SnapshotCopyFile([In, MarshalAs(UnmanagedType.BStr)] string path);
        /// <summary>
        /// Both arguments pass in only. mode is a plain int forwarded unchanged, so no managed-side
        /// check limits which values reach the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        void CaptureToFile([In, MarshalAs(UnmanagedType.BStr)] string path, [In] int mode);
        /// <summary>
        /// Declared last, this takes the final vtable slot, so a new member belongs after it only
        /// if the server's interface adds one in that position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        void RemoveFile();
    }
}
