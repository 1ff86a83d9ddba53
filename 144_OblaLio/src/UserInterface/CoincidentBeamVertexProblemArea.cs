/*
 * Marks a point where beams and bodies coincide as a selectable problem spot, drawn as two
 * screen-sized spots at a fixed location. The constructor sorts the evaluations into body and beam
 * lists, which MergeProblemArea can grow and UpdateProblemArea can remap to modified entities.
 * Whether any of the constructor's bodies are hidden is worked out once; when so, the area neither
 * draws nor reports hits. Picking uses a sphere whose world radius follows the view's pixel size,
 * while box selection and the bounding box use the single location.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Modeler;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using DxWrapper;
    using Box = OblaLio.Geometry.Box;

    internal class CoincidentBeamVertexProblemArea : ProblemArea<IEvaluation>, ICoincidentBeamVertexProblemArea, ICoincidentProblemArea
    {
        private readonly double imprintTolerance;

        private readonly Point3D pos;

        private readonly ICollection<IBeam> beams;
        private readonly ICollection<INominalBody> bodies;

        private const int sphereRadiusPixels = 15;

        private readonly bool containsHiddenEntities;

        /// <summary>
        /// An area at the location where the beams among the evaluations meet; the bodies and
        /// beams it fixes are those among the evaluations.
        /// </summary>
        public CoincidentBeamVertexProblemArea(UIObject parent, ICollection<IEvaluation> evals, Point3D location, double tolerance)
            : base(parent, evals)
        {
            imprintTolerance = tolerance;
            pos = location;
            bodies = new List<INominalBody>();
            beams = new List<IBeam>();
            // An evaluation that is both a body and a beam goes to bodies only; one that is
            // neither is dropped.
            foreach (IEvaluation eval in evals)
            {
                if (eval is INominalBody)
                    bodies.Add((INominalBody)eval);
                else if (eval is IBeam)
                    beams.Add((IBeam)eval);
            }
            // Computed once here from the constructor's bodies, so later merges or updates do not
            // change it.
            containsHiddenEntities = ShareTopologyHelper.CheckHiddenEntities(bodies);
        }

        public double Tol
        {
            get { return imprintTolerance; }
        }

        public void MergeProblemArea(ICollection<INominalBody> otherBodies, ICollection<IBeam> otherBeams)
        {
            CollectionHelper.AddUnique(bodies, otherBodies);
            CollectionHelper.AddUnique(beams, otherBeams);
        }

        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            // Each entity is mapped through GetModifiedEntity; the set merges entries that map to
            // the same entity, e.g. two bodies replaced by one become a single entry.
            HashSet<INominalBody> tempBodies = new HashSet<INominalBody>();
            foreach (var body in bodies)
            {
                tempBodies.Add((INominalBody)ShareTopologyHelper.GetModifiedEntity(body, idToEvalsInfo));
            }

            bodies.Clear();
            CollectionHelper.AddUnique(bodies, tempBodies);

            HashSet<IBeam> tempBeams = new HashSet<IBeam>();
            foreach (var beam in beams)
            {
                tempBeams.Add((IBeam)ShareTopologyHelper.GetModifiedEntity(beam, idToEvalsInfo));
            }

            beams.Clear();
            CollectionHelper.AddUnique(beams, tempBeams);
        }

        public Point3D Location
        {
            get { return pos; }
        }

        public bool IsFixed { get; set; }

        public bool ConnectivityPreviewByColor { get; set; }

        public ICollection<INominalBody> Bodies
        {
            get { return bodies; }
        }

        public ICollection<IBeam> Beams
        {
            get { return beams; }
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// Converts the 15-pixel radius to model units at pos; for a pixel size of 0.002 the radius
        /// is 0.03.
        /// </summary>
        private double GetSphereRadius(IGraphics graphics)
        {
            return sphereRadiusPixels * graphics.GetPixelSize(pos);
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return PickBoxHelper.SelectPoint(pickBoxInfo, pos);
        }

        protected override Box ComputeEvalsBoundingBox()
        {
            return new Box(pos);
        }

        /// <summary>
        /// Red when the area counts, dark green when excluded, at alpha 80; the selected variant
        /// below uses alpha 200.
        /// </summary>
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
        
        /// <summary>
        /// Hidden entities are checked before CanSelect, and a hit is reported at pos itself rather
        /// than where the ray passes.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (containsHiddenEntities)
            {
                return SelectionHit.Empty;
            }
            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }
            if (CursorRay.IsSelectSphere(cursorRay, pos, GetSphereRadius(graphics)))
            {
                return new SelectionHit(this, pos, cursorRay.Ray);
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Returns true in every case; with the connectivity colour preview on, or hidden bodies
        /// present, nothing is drawn.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (ConnectivityPreviewByColor)
            {
                return true;
            }

            if (containsHiddenEntities)
            {
                return true;
            }

            // A 15-pixel spot in the base problem colour is drawn first, then a 4-pixel spot in
            // the custom colour on top, so the inner dot shows the excluded state.
            Color color = Selected || highlight ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(Location, sphereRadiusPixels, color);

            Color customColor = Selected || highlight ? CustomSelectedProblemColor : CustomProblemColor;
            graphics.DrawSpot(Location, 4, customColor);

            return true;
        }
        /// <summary>
        /// The copy has no parent and rebuilds its lists from TypedEvals; IsFixed and
        /// ConnectivityPreviewByColor start at their defaults.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new CoincidentBeamVertexProblemArea(null, TypedEvals, Location, imprintTolerance);
        } 
    }
}
