/*
 * Declares the state that drags a dimension-text note. The workflow manager enters this state when
 * a drag starts on such a note. Its fields hold the manager, the cursor point and ray, the
 * previous curve frame and parameter, the highlighted evaluation, and the dimension and
 * presentation being moved.
 */
#pragma warning disable 1591

using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Commands;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Journal;

namespace OblaLio.UserInterface
{
    public partial class DimensionTool
    {
        #region DraggingNoteState

        public partial class DimensionToolDragNoteState : AbstractMouseInteractionHandler, IDimensionStateHandle, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
        {
            private IDimensionWorkflowManager manager;

            private Point3D cursorPosition;

            private IDimensionCurveNoteFrame previousFrame;
            private double previousParam;

            private IEvaluation highlightedEval;

            private ILine currentCursorRay;

            private IDimension noteDimension;
            private IDimensionPresentation dimPresentation;

            #region ISelectionPostFilter Members

            /// <summary>
            /// Returning false makes the manager keep forwarding input even after the annotation
            /// plane and its parent are gone.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get { return false; }
            }

            public DimensionToolDragNoteState(IInteractionWindow window) : base(window) { }

            #endregion//ISelectionPostFilter Members
        }

        #endregion //DraggingNoteState
    }
}

#pragma warning restore 1591
