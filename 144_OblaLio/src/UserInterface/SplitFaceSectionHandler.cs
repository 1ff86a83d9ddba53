/*
 * Splits a face at a single clicked point. While in state 0, ProcessPoint remembers the
 * preselected face and rejects the pick when the preselection is not a face. After the base class
 * completes the one-point sketch and reaches state 1, StateTransition passes the face and end
 * vertex to Click. Click builds a selection point and runs a SplitFaceByCrossSectionPointCommand
 * on the current sketching plane. The selection post-filter admits only faces.
 */
using System;
using OblaLio.Commands;
using OblaLio.Geometry;
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface
{
    internal class SplitFaceSectionHandler : SketchHandler, ISelectionPostFilter
    {
        private SplitFaceTool tool;
        private INominalFace nomFace = null;

        /// <summary>
        /// One click on a face splits it, so the sketch takes one point.
        /// </summary>
        public SplitFaceSectionHandler(SplitFaceTool tool, IInteractionWindow window) : base(window, 1)
        {
            this.tool = tool;
        }

        /// <summary>
        /// Only the snap overrides are copied; nomFace starts null again.
        /// </summary>
        public SplitFaceSectionHandler(SplitFaceTool tool, SplitFaceSectionHandler other) : base(other)
        {
            this.tool = tool;
            overrideSnapSettings = other.overrideSnapSettings;
        }

        /// <summary>
        /// Assigned only by the copy constructor, so a handler built from a tool and window keeps
        /// it null.
        /// </summary>
        private readonly SnapSettings overrideSnapSettings;
        protected override SnapSettings OverrideSnapSettings => overrideSnapSettings;

        /// <summary>
        /// With no end point, the preselection point is used as it stands; otherwise the picked
        /// point is paired with the remembered face.
        /// </summary>
        private void Click(INominalFace nomFace, Point3D? point)
        {
            // Without an end vertex the preselection point is used and the remembered face is
            // ignored.
            if (!point.HasValue)
            {
                this.Split(CurrentContext.PreselectionPoint);
            }
            else
            {
                Split(new SelectionPoint(nomFace, point, null));
            }
        }

        private void Split(SelectionPoint selectionPoint)
        {
            // Both argument extraction and an existing sketching plane are required; otherwise the
            // click runs no command.
            if (SplitFaceByCrossSectionPointCommand.TryGetArguments(selectionPoint, out INominalFace fac, out Point3D pt) && CurrentContext.SketchingPlane != null)
            {
                Session.Current.ExecuteCommand(new SplitFaceByCrossSectionPointCommand(fac, pt, CurrentContext.SketchingPlane));
            }
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            if (CurrentState == 0)
            {
                nomFace = CurrentContext.Preselection as INominalFace;

                // The base processing is skipped, and the raw cursor point comes back marked
                // invalid.
                if (nomFace == null)
                {
                    isValidPickpoint = false;
                    return cursorPoint;
                }
            }
            return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        protected override void StateTransition()
        {
            // The base transition runs first so that CurrentState already counts the finished
            // click; state 1 means the single point has been taken.
            base.StateTransition();
            if (CurrentState == 1 && nomFace != null)
            {
                Click(nomFace, EndVertex);
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The snap manager is drawn only once a face is remembered, and the method always
            // returns true.
            if (nomFace != null)
                render.DrawSnapManager();
            return true;
        }

        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            return target is INominalFace;
        }
    }
}
