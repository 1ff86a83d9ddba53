using System.Collections.Generic;

using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Drives the partial detail view tool by holding its states and the shared data they use.
    /// </summary>
    public interface IPartialDetailViewWorkflowManager
    {
        IPartialDetailViewStateHandle CurrentState { get; set; }

        IPartialDetailViewStateHandle PreviousState { get; set; }

        /// <summary>
        /// Move tool to another state.  This will update the cursor and the prompt to reflect
        /// the proper state.
        /// </summary>
        void MoveToState(IPartialDetailViewStateHandle newState);

        /// <summary>
        /// Try to get the annotation plane.
        /// </summary>
        /// <returns>the plane or null if none / error</returns>
        IPlane TryGetAnnotationPlane();

        IDrawingView SelectedDrawingView { get; set; }

        /// <summary>
        /// Null until an origin has been picked.
        /// </summary>
        Point3D? Origin { get; set; }

        IDerivedPointGeometry DerivedPointOriginInModelSpace { get; set; }

        /// <summary>
        /// The origin is in model space
        /// </summary>
        Point3D? PointOriginInModelSpace { get; set; }

        /// <summary>
        /// Null until the first pick on the sketch.
        /// </summary>
        Point3D? FirstSketchPickPoint { get; set; }

        PartialDetailViewTool Tool { get; }

        /// <summary>
        /// The curves that clip the partial detail view.
        /// </summary>
        IList<ITrimmedCurve> ClippingCurves { get; set; }

        /// <summary>
        /// Records which graphics handle is being dragged.
        /// </summary>
        DetailViewGraphicsHandleIndex DraggingData { get; set; }

        INote DraggedNote { get; set; }

        IDetailViewGraphics DraggedDetailViewGraphics { get; set; }

        /// <summary>
        /// Point the drag offsets are measured from.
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
