/*
 * Declares the state-handle and workflow-manager contracts for the broken-out section view tool.
 * The manager holds CurrentState and PreviousState and changes them through MoveToState. Each
 * handle's Enter and Exit take the manager. The data that picks and drags need, such as the
 * selected view, origins, clipping curves, and the dragged note or boundary handle, sits on the
 * manager where every state can reach it. Handle and manager both declare ProcessEscape,
 * AllowBodySelection and AllowSketchSelection.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public interface IBrokenOutSectionViewStateHandle : ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ICustomCursor
    {
        void Enter(IBrokenOutSectionViewWorkflowManager manager);
        void Exit(IBrokenOutSectionViewWorkflowManager manager);
        bool ProcessEscape();

        bool CanAcceptHandleMessages { get; }
        /// <summary>
        /// This is a nullable bool, so an implementer may return true, false or null.
        /// </summary>
        bool? PreselectionWhileDragging { get;}
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get; }
        bool AllowPreselection { get; }

    }

    public interface IBrokenOutSectionViewWorkflowManager
    {
        IBrokenOutSectionViewStateHandle CurrentState { get; set; }
        IBrokenOutSectionViewStateHandle PreviousState { get; set; }

        void MoveToState(IBrokenOutSectionViewStateHandle newState);
        IPlane TryGetAnnotationPlane();
        IDrawingView SelectedDrawingView { get; set; }
        /// <summary>
        /// Origin, PointOriginInModelSpace and FirstSketchPickPoint are nullable and may read null.
        /// AnchorPointForDragging and FirstProjectedPickPoint are plain Point3D values and always
        /// hold a point.
        /// </summary>
        Point3D? Origin { get; set; }
        IDerivedPointGeometry DerivedPointOriginInModelSpace { get; set; }
        Point3D? PointOriginInModelSpace { get; set; }
        Point3D? FirstSketchPickPoint { get; set; }
        BrokenOutSectionViewTool Tool { get;  }
        IList<ITrimmedCurve> ClippingCurves { get; set; }

        DetailViewGraphicsHandleIndex DraggingData { get; set; }        
        INote DraggedNote { get; set; }        
        IBrokenOutBoundaryHandle DraggedDetailViewGraphics { get; set; }
        Point3D AnchorPointForDragging { get; set; }
        Point3D FirstProjectedPickPoint { get; set; }
        bool ProcessEscape();
        bool AllowBodySelection { get; }
        bool AllowSketchSelection { get;}
    }
}
