/*
 * Shows a shared-vertex problem as a spot at one location, which is the point of the first edge
 * point among the evaluations. The constructor also sorts body and beam evaluations into lists and
 * checks once whether any body is hidden. If one is, both picking and drawing are turned off.
 * Picking uses a sphere whose radius is a fixed number of screen pixels, so it keeps its size on
 * screen at any zoom.
 */
using System.Collections.Generic;
using System.Drawing;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    internal partial class SharedVertexProblemArea : ProblemArea<IEvaluation>, ISharedVertexProblemArea
    {
        public double Tol => imprintTolerance;
        public Point3D Location => pos;
        public bool IsFixed { get; set; }

        private readonly double imprintTolerance;
        private readonly Point3D pos;
        private readonly ICollection<IBeam> beams;
        private readonly ICollection<INominalBody> bodies;
        /// <summary>
        /// Radius in screen pixels, used both for the pick sphere and for the outer spot that
        /// Render draws.
        /// </summary>
        private const int sphereRadiusPixels = 15;
        private readonly bool containsHiddenEntities;

        /// <summary>
        /// The location is the point of the first vertex (edge point) among the evaluations; the
        /// bodies and beams it fixes are those among the evaluations.
        /// </summary>
        public SharedVertexProblemArea(UIObject parent, ICollection<IEvaluation> evals, double imprintTolerance)
            : base(parent, evals)
        {
            this.imprintTolerance = imprintTolerance;
            bodies = new List<INominalBody>();
            beams = new List<IBeam>();
            bool hasLocation = false;
            foreach (IEvaluation eval in evals)
            {
                // The else-if chain applies only after the first edge point is taken. Later edge
                // points are then tested as bodies or beams, and with no edge point pos keeps its
                // default value.
                if (!hasLocation && eval is IEdgePoint vertex)
                {
                    pos = vertex.Point;
                    hasLocation = true;
                }
                else if (eval is INominalBody)
                    bodies.Add((INominalBody)eval);
                else if (eval is IBeam)
                    beams.Add((IBeam)eval);
            }
            containsHiddenEntities = ShareTopologyHelper.CheckHiddenEntities(bodies);
        }

        public override bool ProvidesBoxSelection => true;

        /// <summary>
        /// Converts the pixel radius to model units at pos. For example, a pixel size of 0.002
        /// gives 15 × 0.002 = 0.03.
        /// </summary>
        private double GetSphereRadius(IGraphics graphics)
        {
            return (double)sphereRadiusPixels * graphics.GetPixelSize(pos);
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return PickBoxHelper.SelectPoint(pickBoxInfo, pos);
        }

        /// <summary>
        /// A box of a single point, so only the location counts toward the extent.
        /// </summary>
        protected override Box ComputeEvalsBoundingBox()
        {
            return new Box(pos);
        }
        protected Color CustomProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(80, Color.Red);
                }
                else
                {
                    return Color.FromArgb(80, Color.FromArgb(60, 128, 60));
                }
            }
        }
        protected Color CustomSelectedProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(200, Color.Red);
                }
                else
                {
                    return Color.FromArgb(200, Color.Green);
                }
            }
        }
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (containsHiddenEntities)
            {
                return SelectionHit.Empty;
            }
            if (!CanSelect)
                return SelectionHit.Empty;

            // The hit point reported is the vertex location itself, not the point where the ray
            // meets the sphere.
            if (CursorRay.IsSelectSphere(cursorRay, pos, GetSphereRadius(graphics)))
                return new SelectionHit(this, pos, cursorRay.Ray);

            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (containsHiddenEntities)
            {
                return true;
            }

            // The outer 15-pixel spot uses the base problem colours, and the inner 4-pixel spot
            // drawn on top uses the alpha-80 or alpha-200 colours that depend on exclusion.
            Color color = (Selected || highlight) ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(Location, sphereRadiusPixels, color);

            Color colorSecondary = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;
            graphics.DrawSpot(Location, 4, colorSecondary);

            return true;
        }

        /// <summary>
        /// The clone has no parent; it sorts the typed evaluations again, so location, bodies,
        /// beams and the hidden flag are all derived afresh.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new SharedVertexProblemArea(null, TypedEvals, imprintTolerance);
        }
    }
}
