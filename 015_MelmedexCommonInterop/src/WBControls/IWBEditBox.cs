/*
 * Declares a COM dual interface through which .NET code drives a native edit box control. It
 * covers reading the control's identity and window handle, getting and setting its text, input
 * restrictions, visibility and style, and calling its focus, refresh and enter actions. Each
 * member carries a DispId, so late-bound IDispatch callers and early-bound vtable callers reach
 * the same entry.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// With ComImport on a dual interface, the member order here fixes the vtable slots, so
    /// inserting or reordering members misroutes calls; the GUID must equal the native interface's
    /// IID.
    /// </summary>
    [ComImport()]
    [Guid("4E2C50BF-2B78-452F-A30E-E4CE24FC0299")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBEditBox
    {
        [DispId(1)]
        WindowType Type { [DispId(1)] get; }
        [DispId(2)]
        string Name { [DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        int ID { [DispId(3)] get; }
        [DispId(4)]
        string Text { [DispId(4)][return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)][DispId(4)] set; }
        [DispId(5)]
        bool ReadOnly { [DispId(5)] get; [param: In][DispId(5)] set; }
        [DispId(6)]
        int MaxLength { [DispId(6)] get; [param: In][DispId(6)] set; }
        [DispId(7)]
        bool NumberChar { [DispId(7)] get; [param: In][DispId(7)] set; }
        [DispId(8)]
        bool UppercaseChar { [DispId(8)] get; [param: In][DispId(8)] set; }
        [DispId(9)]
        bool LowercaseChar { [DispId(9)] get; [param: In][DispId(9)] set; }
        [DispId(10)]
        bool Enabled { [DispId(10)] get; [param: In][DispId(10)] set; }
        [DispId(11)]
        void SetFocus();
        [DispId(12)]
        void Refresh();
        [DispId(13)]
        object Font { [DispId(13)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)]
        bool Visible { [DispId(14)] get; [param: In][DispId(14)] set; }
        [DispId(15)]
        IntPtr hWnd { [DispId(15)] get; }
        [DispId(16)]
        void FireEnter();
        /// <summary>
        /// Struct marshalling passes a VARIANT, so Tag can hold any value COM can wrap, unlike Font
        /// above, which is marshalled as IDispatch only.
        /// </summary>
        [DispId(17)]
        object Tag { [DispId(17)][return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)][DispId(17)] set; }
        [DispId(18)]
        AppearanceStyle Appearance { [DispId(18)] get; [param: In][DispId(18)] set; }
        [DispId(19)]
        BorderStyle BorderStyle { [DispId(19)] get; [param: In][DispId(19)] set; }
        [DispId(20)]
        AlignmentType Alignment { [DispId(20)] get; [param: In][DispId(20)] set; }
        [DispId(21)]
        IWBRect ClientRect { [DispId(21)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(22)]
        IWBRect WindowRect { [DispId(22)][return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
