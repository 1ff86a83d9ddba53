using OblaLio.Geometry;
using System;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Unnecessary wrapper interface for the VisualizationTool class.
    /// </summary>
    public interface IVisualizationToolProxy : IDisposable {
        /// <summary>
        /// The wrapped tool that does the rendering.
        /// </summary>
        IVisualizationTool VisTool { get; }

        /// <summary>
        /// Its Frame should match this proxy's Frame.
        /// </summary>
        ISpecialResultsHandleGroup HandleGroup { get; set; }

        /// <summary>
        /// This needs to be the frame of the vis tool for SpecialResultsHandleGroup to work properly.
        /// However, it's not time for that to be done yet, it's optional, can be done at a different time.
        /// </summary>
        IFrame StartFrame { get; set; }

        IFrame Frame { get; set; }

        bool IsActive { get; set; }

        bool IsPreselected { get; }

        bool IsSelected { get; }

        bool Visible { get; set; }

        /// <summary>
        /// Display is switched separately from Visible.
        /// </summary>
        void EnableApolloDisplay();

        void DisableApolloDisplay();

        /// <summary>
        /// sets the visiblity of the vis tool based on the underlying vis data
        /// </summary>
        void SetVisibleFromData();

        /// <summary>
        /// Sets all values of this proxy tool to the underlying Vis-Data values
        /// </summary>
        void SetValues();

        bool IsDisposed { get; }

        /// <summary>
        /// Puts the proxy into the preselected state shown by IsPreselected.
        /// </summary>
        void SetPreselection();
    }
}
