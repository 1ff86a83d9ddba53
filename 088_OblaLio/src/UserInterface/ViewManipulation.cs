namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drag behavior of the mouse in a graphics window (GraphicsWindow.ViewManipulation).
    /// None leaves no view handler: the active tool gets the drag.
    /// </summary>
    public enum ViewManipulation
    {
        None,
        Spin,
        Pan,
        Zoom,
        ZoomBox,
        Snap,
        SnapView,
        Rotate,
        Arrow,
        Normal,
        NoDrag,
        MultiTouchZoom,
        Section,
        MeasureTool,
        NotInteractiveFast,
        Dolly,
        DollyAlt,
        Position,
        Fly,
        Orbit,
        Select,
        Scale,
        Mechanical_Rotate
    }
}
