using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// For backwards compatibility: Do not touch the interfaces if the Iron HtmlDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use html dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("98742879-2778-4f15-acc3-e5976bce743d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBHTMLDialog
	{
        /// <summary>
        /// If true, any dlg displayed will have a title bar.
        /// </summary>
        [DispId(1)] bool SolutionDlg
        { set; }

        /// <summary>
        /// Call to notify client that the solution can begin.
        /// Call only once. Further calls will have no effect.
        /// </summary>
        [DispId(2)] void SolutionReady();

        /// <summary>
        /// Call to update the tray with the specified progress message.
        /// </summary>
        [DispId(3)] void UpdateTray([MarshalAs(UnmanagedType.BStr), In] string bsProgress);                  

        /// <summary>
        /// Call to invoke the execution of HTMLDlg.exe, which will launch a
        /// Modal or Modeless dialog based on displaying the URL given.
        /// Returns the exit code returned from HTMLDlg.exe.  This is the 
        /// same value returned by showModalDialog() or showModelessDialog()
        /// </summary>
        [DispId(4)] int DoDialog([In] IntPtr hWndParent,
                                                 [MarshalAs(UnmanagedType.BStr), In] string bsUrl, 
                                                 [MarshalAs(UnmanagedType.Struct), In] object vtArg,
                                                 [In] bool bIsModeless,
                                                 [In] int width,
                                                 [In] int height,
                                                 [In, Optional, DefaultParameterValue(0x00000007)] int flags,
                                                 [MarshalAs(UnmanagedType.Struct), In] object vtCaption,
                                                 [MarshalAs(UnmanagedType.Struct), In] object moveToLeftCorner);        

        /// <summary>
        /// To be called when the app is about to be destroyed.
        /// We want to destroy helper (cache the window coordinates etc.)
        /// </summary>
        [DispId(5)] void Quit();
        /// <summary>
        /// Returns the window coordinates as a BSTR whose format is produced and consumed only by
        /// the native side; pass it back unchanged to RestoreWindowPosition.
        /// </summary>
        [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] string GetCoordinatesString();
        [DispId(7)] void RestoreWindowPosition([In, MarshalAs(UnmanagedType.BStr)] string coord);
        /// <summary>
        /// The int given here becomes the dialog's result value.
        /// </summary>
        [DispId(8)] void CloseDialog([In] int lResult);
        /// <summary>
        /// Every accessor repeats DispId 9 so the getter and setter bind to one dispatch member.
        /// </summary>
        [DispId(9)] string InitialWindowPosition { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(9)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        // IDL :      [id(10), propget] HRESULT hWnd([out,retval] HWND *pVal);
        [DispId(10)] IntPtr hWnd { [DispId(10)] get; }
        /// <summary>
        /// Members from here on declare no MarshalAs on their accessors, so they rely on the
        /// interop defaults for a dual interface.
        /// </summary>
        [DispId(11)] void RefreshDlg();
        /// <summary>
        /// With the shared DispId the runtime pairs this bool getter and setter as one property.
        /// </summary>
        [DispId(12)] bool AllowResize { [DispId(12)] get; [DispId(12)] [param: In] set; }
        /// <summary>
        /// Width in the same units SetWindowPosition uses; the native side decides how it is
        /// enforced.
        /// </summary>
        [DispId(13)] int MinimumWidth { [DispId(13)] get; [DispId(13)] [param: In] set; }
        [DispId(14)] int MinimumHeight { [DispId(14)] get; [DispId(14)] [param: In] set; }
        // IDL :      [id(15), propget] HRESULT Browser([out,retval] HtmlDialogBrowser **pVal);
        [DispId(15)] object Browser { [DispId(15)] [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        /// <summary>
        /// Returned as IDispatch; callers must late-bind to invoke it rather than cast to a typed
        /// interface.
        /// </summary>
        [DispId(16)] object OnOK { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        [DispId(17)] object OnCancel { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        /// <summary>
        /// Ids 18 and 19 sit beside 16 and 17 rather than replacing them, so hosts using the first
        /// pair keep working.
        /// </summary>
        [DispId(18)] object OnOK2 { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        [DispId(19)] object OnCancel2 { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        /// <summary>
        /// Read and write; the DispId alone pairs the accessors here.
        /// </summary>
        [DispId(20)] bool ShowDlgByDefault { get; set; }
        /// <summary>
        /// No arguments, so the dialog shown is the one already set up on this object.
        /// </summary>
        [DispId(21)] void ShowModelessDlg();
        [DispId(22)] bool IsVisible();
        /// <summary>
        /// Four ints passed by value in the order left, top, width, height; swapping them compiles
        /// but moves the window wrongly.
        /// </summary>
        [DispId(23)] void SetWindowPosition(int leftPos, int topPos, int width, int height);
        /// <summary>
        /// Declared last, as DispId 24; new members must be appended after it to keep existing ids
        /// and vtable slots in place.
        /// </summary>
        [DispId(24)] bool ShowIconWithCaption { get; set; }
	}
}
