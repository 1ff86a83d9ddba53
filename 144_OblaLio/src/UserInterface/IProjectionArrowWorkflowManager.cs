using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drives the projection arrow tool and holds the data of the current drag.
    /// </summary>
    public interface IProjectionArrowWorkflowManager
    {
        IProjectionArrowStateHandle CurrentState { get; set; }

        IProjectionArrowStateHandle PreviousState { get; set; }

        /// <summary>
        /// Move tool to another state.  This will update the cursor and the prompt to reflect
        /// the proper state.
        /// </summary>
        void MoveToState(IProjectionArrowStateHandle newState);

        /// <summary>
        /// The object being dragged.
        /// </summary>
        IEvaluation DraggedEval { get; set; }

        /// <summary>
        /// Point the drag is measured from.
        /// </summary>
        Point3D AnchorPointForDragging { get; set; }

        Point3D FirstProjectedPickPoint { get; set; }

        bool ProcessEscape();

        bool AllowBodySelection
        {
            get;
        }

        bool AllowSketchSelection
        {
            get;
        }
    }
}
