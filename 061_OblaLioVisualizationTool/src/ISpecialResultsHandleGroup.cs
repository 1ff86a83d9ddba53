using OblaLio.Geometry;
using System;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Owners should listen to Disposed so they drop the group and its proxy together.
    /// </summary>
    public interface ISpecialResultsHandleGroup : IDisposable {
        /// <summary>
        /// Fired when the handle group object is disposed.
        /// </summary>
        event EventHandler Disposed;

        /// <summary>
        /// The visualization tool proxy this handle group is controlling.
        /// </summary>
        IVisualizationToolProxy Proxy { get; set; }

        /// <summary>
        /// The starting position of this handle group.
        /// Used when the "Set to Starting Position" button is clicked
        /// which resets the handle group to this frame.
        /// 
        /// For streamlines, this is where the streamline generator was created.
        /// When the start frame moves, this frame stays the same.
        /// </summary>
        IFrame StartFrame { get; set; }

        /// <summary>
        /// The current position of this handle group. This is where the verions handles
        /// are actually positioned and defined relative to.
        /// 
        /// This frame should be the same as Proxy.Frame at all times, so they can be
        /// used interchangeably.
        /// </summary>
        IFrame Frame { get; set; }

        /// <summary>
        /// Streamline and result tools can share a type, so this alone does not fix the parameter
        /// set.
        /// </summary>
        VisualizationToolType ToolType { get; }

        bool Visible { get; set; }

        bool ExpandHandles { get; }

        bool Pinned { get; set; }

        /// <summary>
        /// True while a handle is being dragged; start values are taken when a drag begins.
        /// </summary>
        bool IsDragging { get; }

        bool IsCopy { get; }

        /// <summary>
        /// An int opacity value for drawing the handles.
        /// </summary>
        int HandleOpacity { get; }

        bool IsDisposed { get; }

        /// <summary>
        /// Set all handles back to their default size, axis, and clipped states.
        /// </summary>
        void ResetHandles();
    }
}
