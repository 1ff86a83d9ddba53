using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Flags, so a tool may accept dragging and click-click together as 3.
    /// </summary>
    [Flags]
    public enum MouseOperation
    {
        None = 0,
        Drag = 1,
        Click = ClickClick,
        ClickClick = 2,
        Translate = 4,
        // The mouse moves over the scene with no button held and the handler follows it (a hover
        // preview, or a handler that holds the mouse while it shows one); its own bit.
        Hover = 8,
        Dragging = Drag,
        Clicking = Click,
        // The tools' modes, each its own bit: selecting (and a selection that overrides the tool's own), drawing,
        // rotating the view in 3D, a box drag; the default is no operation, a left drag is a drag.
        Select = 16,
        Selection = Select,
        OverrideSelect = 32,
        Draw = 64,
        Rotate3D = 128,
        Rotation = Rotate3D,
        DragBox = 256,
        Default = None,
        Leftdrag = Drag,
        // The handles' spellings: dragging a gizmo's value, a manual drag and the start of a drag are drags;
        // a handle that follows the mouse to show a preview is the hover operation.
        DragValue = Drag,
        ManualDrag = Drag,
        StartDragging = Drag,
        Preview = Hover,
        // More callers' spellings: a move, a left-button drag and a left-button press are a drag; a click
        // and drag is both (3); Rotate is Rotate3D, BoxSelect the box drag, ContinuousSelection a
        // selection and ContinuousClick click after click. A multi-click, a tool's custom operation, a view
        // pan, a pop, no operation with the selection kept, and an operation's start each take their own bit.
        Move = Drag,
        LeftMouse = Drag,
        LeftDown = Drag,
        ClickDrag = Drag | ClickClick,
        Rotate = Rotate3D,
        BoxSelect = DragBox,
        ContinuousSelection = Select,
        ContinuousClick = ClickClick,
        MultiClick = 512,
        Custom = 1024,
        Pan = 2048,
        Pop = 4096,
        NoneWithSelection = 8192,
        Start = 16384,
        // The trim-corner sketch handler's states (its CurrentState): Line the second pick (state 1),
        // Dim the apply (state 2).
        Line = 1,
        Dim = 2,
        // The constraint handlers' spelling of the primary pick (a click).
        Primary = Click
    }
}
