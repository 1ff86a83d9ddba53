/*
 * Extends IToolManager with the leader tool's state machine and shared data. CurrentState and
 * PreviousState hold IUIHandleState objects and are switched by MoveToState. Derived start and end
 * point geometry, terminal, parent terminal and jog leader points, the dragged leader and the
 * first pick point all stay on the manager across states. CheckAnnotationPlaneAndParentAvailable
 * is a method alongside the AnnotationPlaneAndParentAvailable property.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface ILeaderWorkflowManager : IToolManager
    {
        IUIHandleState CurrentState { get; set; }
        IUIHandleState PreviousState { get; set; }

        void MoveToState(IUIHandleState newState);

        TagReference SelectedAnnotationTag { get; set; }

        IDerivedPointGeometry DerivedEndPointGeometry { get; set; }
        IDerivedPointGeometry DerivedStartPointGeometry { get; set; }
        ITerminalLeaderPoint TerminalLeaderPoint { get; set; }
        ITerminalLeaderPoint ParentTerminalLeaderPoint { get; set; }
        IAbstractJogLeaderPoint JogLeaderPoint { get; set; }

        IAnnotation ExplicitAnnotationContext { get; set; }
        ILeader DraggedLeader { get; set; }
        /// <summary>
        /// This is an int index into the dragged leader's segment end points. It pairs with
        /// DraggedLeader.
        /// </summary>
        int DraggedSegmentEndPointIndex { get; set; }

        Point3D FirstPickPoint { get; set; }
        bool CheckAnnotationPlaneAndParentAvailable();
        bool AnnotationPlaneAndParentAvailable { get; }

        IFramedEvaluation TryGetAnnotationParent();
        IPlane TryGetAnnotationPlane();
        void ClearDatumPlane();

        void Reset();
        bool IsNested { get; }
        void ExitNested();
        bool CanModifyObject(IEvaluation eval);
        void SetActivePartRootPart();
        void RestoreActivePart();
        IHandleSite HandleSite { get; }
    }
}
