using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>
    /// For backwards compatibility: Do not touch the interfaces if the Iron HelpAboutDialog
    /// is to be consumed by application that use the Iron shell that was released in 221.7x
    /// and still use html dialog functions.
    /// Create new interfaces or crate newer version interfaces if needed.
    /// </summary>
    [ComImport, Guid("4b69325b-9b62-4358-a409-0628de10e2de"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBHelpAboutDialog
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
        [DispId(4)] int DoDialog([MarshalAs(UnmanagedType.BStr), In] string bsUrl,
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
        /// Same contract as the HTML dialog: the string is opaque and meant only to be handed back
        /// to RestoreWindowPosition.
        /// </summary>
        [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] string GetCoordinatesString();
        /// <summary>
        /// Expects a string previously returned by GetCoordinatesString.
        /// </summary>
        [DispId(7)] void RestoreWindowPosition([In, MarshalAs(UnmanagedType.BStr)] string coord);
        /// <summary>
        /// DispIds 8 and 9 mean OnOK and OnCancel here, while in the HTML dialog the same ids are
        /// CloseDialog and InitialWindowPosition; the two interfaces are not interchangeable
        /// despite the shared prefix.
        /// </summary>
        [DispId(8)] object OnOK { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
        /// <summary>
        /// Returned as IDispatch for late-bound invocation, like OnOK above.
        /// </summary>
        [DispId(9)] object OnCancel { [return: MarshalAs(UnmanagedType.IDispatch)]get; }
    }
}
