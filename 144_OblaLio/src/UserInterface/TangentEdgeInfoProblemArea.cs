/*
 * Represents an informational problem area for one nominal edge. It draws the edge in
 * semi-transparent green and zooms to the edge's bounding box. It never returns a selection hit,
 * so it can be seen but not picked. Because IsInformational is true, FixInterferenceHandler's
 * complete-step check ignores areas of this kind.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    class TangentEdgeInfoProblemArea : ProblemArea<INominalEdge>
    {
        private readonly INominalEdge nomEdge;

        public TangentEdgeInfoProblemArea(UIObject parent, INominalEdge nomEdge, ICollection<INominalEdge> evals)
            : base(parent, evals, null)
        {
            this.nomEdge = nomEdge;
        }

        public override Box ZoomBoundingBox
        {
            // A null edge gives Box.Empty, so there is nothing to zoom to.
            get { return (this.nomEdge != null ? this.nomEdge.GetBoundingBox(Matrix.Identity) : Box.Empty); }
        }

        public override bool IsInformational
        {
            get { return true; }
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // An empty hit means the cursor never picks this area.
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // An area that is no longer alive draws nothing but still reports success.
            if (!this.IsAlive)
                return true;

            // Alpha 50 out of 255 keeps the green overlay faint enough for the geometry underneath
            // to show through.
            SelectionStyle style = new SelectionStyle(SelectionType.Custom, System.Drawing.Color.FromArgb(50, System.Drawing.Color.Green));
            render.DrawEdge(this.nomEdge, style);

            return true;
        }
        public override IProblemArea Clone()
        {
            // The clone has no parent but shares the same edge and evals.
            return new TangentEdgeInfoProblemArea(null, nomEdge, TypedEvals);
        }
    }
}
