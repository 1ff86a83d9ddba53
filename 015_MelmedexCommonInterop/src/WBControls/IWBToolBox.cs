namespace Melmedex.Common.Interop.WBControls;

/// <summary>
/// The toolbox control.
/// Toolbox groups, which are collection of toolbox items, are associated with the Windows TreeView control.
/// Each toolbox has associated an ImageList which stores the images displayed in the tree control.
/// Items may be dragged and dropped between different toolboxes only if the toolbox *AllowDragItems* is *True*.
/// </summary>
[System.Runtime.InteropServices.ComImport]
[System.Runtime.InteropServices.Guid("9cbc85e1-6e54-490c-b299-d5791d3400e2")]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
public interface IWBToolBox
{
    /// <summary>
    /// Refreshes the toolbox.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.DispId(1)]
    void Refresh();

    /// <summary>
    /// Returns a reference to the groups collection.
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    IWBTBGroups Groups { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Gets or sets the currently selected group.
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    IWBTBGroup SelectedGroup { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

    /// <summary>
    /// Gets or sets a value indicating whether the toolbox item icon has to be animated if the mouse cursor hovers
    /// over the item.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    bool Animation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Gets or sets a value indicating whether the selection is highlighted.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    bool SelectionHighlight { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Gets or sets the image list associated with the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    IWBImageList ImageList { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)] [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] set; }

    /// <summary>
    /// Returns or sets a value that determines the appearance of the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    WBTB_AppearanceConstants Appearance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Returns or sets the border style for the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    WBTB_BorderStyleConstants BorderStyle { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Returns or sets a value that determines if items can be dragged.
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    bool AllowDragItems { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(9)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Returns the window handle of the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    nint hWnd { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)] get; }

    /// <summary>
    /// Returns a reference to a rectangle used to specify the current client area of the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    IWBRect ClientRect { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Returns a reference to rectangle used to specify the size and position of entire toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    IWBRect WindowRect { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Gets or sets a value indicating whether the controls are resized automatically.
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    bool AutoSizeControls { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] get; [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)] [param: System.Runtime.InteropServices.In] set; }

    /// <summary>
    /// Triggered when the toolbox selection changes.
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnGroupChanged { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered if a toolbox item is clicked.
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnItemClicked { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a command is executed.
    /// </summary>
    [System.Runtime.InteropServices.DispId(16)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a key is pressed while the toolbox has the focus.
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyDown { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a key is released while the toolbox has the focus.
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyUp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(18)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a character key is pressed while the toolbox has the focus.
    /// </summary>
    [System.Runtime.InteropServices.DispId(19)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnKeyPress { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when the mouse button is pressed if the cursor is over the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseDown { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when the mouse cursor is moved over the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(21)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseMove { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a mouse button is released if the cursor is over the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(22)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMouseUp { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(22)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Occurs when the toolbox is clicked.
    /// </summary>
    [System.Runtime.InteropServices.DispId(23)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Occurs when the toolbox is double clicked.
    /// </summary>
    [System.Runtime.InteropServices.DispId(24)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDblClick { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }

    /// <summary>
    /// Triggered when a context menu is to be displayed for the toolbox.
    /// </summary>
    [System.Runtime.InteropServices.DispId(25)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDisplayContextMenu { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)] [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] get; }
}
