using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Drawing;
using DxWrapper;
using DrawingColor = System.Drawing.Color;

namespace Preview
{
    /// <summary>
    /// Values 0 to 3 are plain choices, not separate bits; only UpdateBoundBox is a bit that can be
    /// combined with one of them.
    /// </summary>
    [System.Flags]
    public enum UpdateSceneType
    {
        /// <summary>
        /// Update PROJ and ORTHO matrices, camera parameters,
        /// regenerate render list & erase background
        /// </summary>
        RedrawAll = 0,
        /// <summary>
        /// Same as RedrawAll except that BackgroundArgs will not be updated
        /// </summary>
        RedrawEtc = 1,
        /// <summary>
        /// Render transient graphics from mode
        /// </summary>
        RedrawMsc = 2,
        /// <summary>
        /// Render mode-defined transient graphics. Depending on parameters passed 
        /// at IView.SetupGraphics(Style,IUpdateSceneData,Flags) the scene may need 
        /// to be updated
        ///<para>
        /// This should be used to trigger repainting in the mode unless there are
        /// specific conditions that require faster scene refresh.
        /// </para> 
        /// </summary>
        RedrawPending = 3,
        /// <summary>
        /// Bit 10 keeps this flag clear of the low redraw values so the two can be combined.
        /// </summary>
        UpdateBoundBox = 1 << 10,
        /// <summary>
        /// Every bit above the two that hold the plain choices 0 to 3; masked off, the choice remains.
        /// </summary>
        PriorityMask = ~RedrawPending
    }
}
namespace OblaLio
{
    public enum ViewProjectionMode
    {
        Top,
        Bottom,
        Front,
        Back,
        Left,
        Right,
        /// <summary>
        /// Trimetric and Isometric are the two projections not along a single axis.
        /// </summary>
        Trimetric,
        Isometric
    }
    /// <summary>
    /// Rotates the view a quarter turn in the given direction.
    /// </summary>
    public enum ViewRotateMode
    {
        Clockwise90,
        ClockWise90 = Clockwise90,
        CounterClockwise90,
        CounterClockWise90 = CounterClockwise90
    }
}
