/*
 * Declares the dual COM interface for an applet frame. It creates panes and hosted controls, and
 * it splits, removes and shows frame parts. It also manages the minimum size and the saved window
 * layout, and exposes the frame window handle. Panes and controls are mostly passed in and handed
 * back as IDispatch objects, so callers work with them through late binding. CreatePane2 adds a
 * name, captions, a tag and a delay-load flag to CreatePane's parameters, and TriggerDelayLoadPane
 * takes a pane's IDispatch.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("42126cc0-357c-4ab4-b47c-16eba1409528")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBAppletFrame
    {
        [DispId(1)]
        IWBAppletFramePanes Panes
        {
            [DispId(1)][return: MarshalAs(UnmanagedType.Interface)] get;
        }

        [DispId(2)]
        object UIHost
        {
            [DispId(2)][return: MarshalAs(UnmanagedType.IDispatch)] get;
            [DispId(2)]
            [param: In, MarshalAs(UnmanagedType.IDispatch)] set;
        }

        [DispId(3)]
        System.IntPtr hWnd
        {
            // The window handle comes back as a pointer-sized IntPtr, so it fits both 32-bit and
            // 64-bit processes.
            [DispId(3)] get;
        }

        [DispId(4)]
        void CreateControl(
            [In] int paneId,
            [In, MarshalAs(UnmanagedType.BStr)] string controlStr,
            [In] int wStyle,
            [In] int wStyleEx,
            [In, MarshalAs(UnmanagedType.IDispatch)] object pUIHandler);

        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object get_ControlUnknown(
          [In] int paneIndex);

        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_ControlDispatch(
          [In] int paneIndex);

        [DispId(7)]
        object Pane
        {
            [DispId(7)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Split(
            [MarshalAs(UnmanagedType.IDispatch)] object pFrameDisp,
            int splitType,
            [In] int percentSplit,
            [In] bool upperTabs,
            [In] bool bFloating);

        [DispId(9)]
        void Remove(
            [MarshalAs(UnmanagedType.IDispatch)] object pFrameDisp);

        [DispId(10)]
        void Show(
            [MarshalAs(UnmanagedType.IDispatch)] object pFrameDisp,
            int hideShow);

        [DispId(11)]
        void SetMinSize(
            [In] int width,
            [In] int height);

        [DispId(12)]
        void InitWindowPosFromRegistry();

        [DispId(13)]
        void RestoreOriginalWindowPos();

        [DispId(14)]
        void SaveLayoutInMemory();

        [DispId(15)]
        int MinWidth
        {
            [DispId(15)] get;
        }

        [DispId(16)]
        int MinHeight
        {
            [DispId(16)] get;
        }

        [DispId(17)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreatePane(
            [In] int position,
            [In] double widthRel,
            [In] double heightRel,
            [In] bool bFloat,
            [In, MarshalAs(UnmanagedType.IDispatch)] object pPaneNeighbor);

        [DispId(18)]
        object DockingPaneGlobalSetttings
        {
            [DispId(18)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(19)]
        object DockingPane
        {
            [DispId(19)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(20)]
        object OnDelayLoadPane
        {
            [DispId(20)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }

        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreatePane2(
            [In, MarshalAs(UnmanagedType.BStr)] string bstrName,
            [In, MarshalAs(UnmanagedType.BStr)] string bstrCaption,
            [In, MarshalAs(UnmanagedType.BStr)] string bstrTabCaption,
            [In, MarshalAs(UnmanagedType.Struct)] object vntTag,
            [In] bool vntbDelayLoadThisPaneControl,
            [In] int position,
            [In] double widthRel,
            [In] double heightRel,
            [In] bool bFloat,
            [In, MarshalAs(UnmanagedType.IDispatch)] object pPaneNeighbor);
        
        [DispId(22)]
        void TriggerDelayLoadPane(
            [In, MarshalAs(UnmanagedType.IDispatch)] object pAppletFramePaneDisp);
        
        /// <summary>
        /// This is the last declared slot, so new members go after it to leave the DispIds and
        /// vtable positions of existing members unchanged.
        /// </summary>
        [DispId(23)]
        object OnDockingPaneAction
        {
            [DispId(23)][return: MarshalAs(UnmanagedType.IDispatch)] get;
        }
    }
}
