using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Drawing;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// SnapInstance that will tell us when the tool is draging on one curve to give us a constraint automatically.
    /// </summary>
    public class SimilarCurveSnapInstance : SnapInstance
    {

        /// <summary>
        /// The curve we  snapping too.
        /// </summary>
        private readonly IHasCurve ourCurve;

        /// <summary>
        /// All of the curves that are similar.
        /// <remarks>Could be all of the edges connected to a face, for example.</remarks>
        /// </summary>
        private readonly ICollection<ITrimmedCurve> similarCurves;

        /// <summary>
        /// Color of the snap line.
        /// </summary>
        private readonly Color color;

        /// <summary>
        /// Name of the snap drawn when snapping.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Whether the cursor distance is checked.
        /// </summary>
        private readonly bool checkDistance;


        /// <summary>
        /// For hovering over a bolt supported in DCM.
        /// </summary>
        private readonly DCMSnapConstraint dcmConstraintType;

        /// <summary>
        /// For displaing the highlighted polyline for super sketcher circular constraint.
        /// </summary>
        private readonly ITrimmedCurve curveToRender;

        /// <summary>
        /// Constructor parameters used for clone, and when snapping to a curve .
        /// </summary>
        /// <param name="snapPoint">Inital snap point.</param>
        /// <param name="ourCurve">Curve associated with us.</param>
        /// <param name="color">Color to highlight similar curves</param>
        /// <param name="similarCurves">Curves to highlight once the user starts a drag.</param>
        /// <param name="checkDistance">Do we want to check the cursor distance?</param>
        /// <param name="name">Name of snap instance.</param>
        /// <param name="category">Category type.</param>
        public SimilarCurveSnapInstance(Point3D snapPoint, IHasCurve ourCurve, Color color, ICollection<ITrimmedCurve> similarCurves, bool checkDistance, string name, SnapCategory category)
            : base(snapPoint, category)
        {
            // This constructor always leaves the DCM constraint Unsupported, so Render falls back
            // to highlighting every similar curve.
            this.ourCurve = ourCurve;
            this.similarCurves = similarCurves;
            this.color = color;
            this.name = name;
            this.checkDistance = checkDistance;
            this.dcmConstraintType = DCMSnapConstraint.Unsupported;

            this.curveToRender = null;
        }

        /// <summary>
        /// Constructor parameters used for clone, and when snapping to a dcm constraint.
        /// </summary>
        /// <param name="snapPoint">Inital snap point.</param>
        /// <param name="ourCurve">Curve associated with us.</param>
        /// <param name="color">Color to highlight similar curves</param>
        /// <param name="similarCurves">Curves to highlight once the user starts a drag.</param>
        /// <param name="checkDistance">Do we want to check the cursor distance?</param>
        /// <param name="name">Name of snap instance.</param>
        /// <param name="category">Category type.</param>
        /// <param name="dcmConstraint">Dcm snap constraint.</param>
        public SimilarCurveSnapInstance(Point3D snapPoint, IHasCurve ourCurve, Color color, ICollection<ITrimmedCurve> similarCurves, bool checkDistance, string name, SnapCategory category, DCMSnapConstraint dcmConstraint)
            : base(snapPoint, category)
        {
            this.ourCurve = ourCurve;
            this.similarCurves = similarCurves;
            this.color = color;
            this.name = name;
            this.checkDistance = checkDistance;
            this.dcmConstraintType = dcmConstraint;

            this.curveToRender = null;
        }

        /// <summary>
        /// Constructor parameters used for clone, and when snapping to a bolt head/custom sketched constraint. This is used when a custom super sketcher bolt is being used.
        /// </summary>
        /// <param name="snapPoint">Inital snap point.</param>
        /// <param name="ourCurve">Curve associated with us.</param>
        /// <param name="color">Color to highlight similar curves</param>
        /// <param name="similarCurves">Curves to highlight once the user starts a drag.</param>
        /// <param name="checkDistance">Do we want to check the cursor distance?</param>
        /// <param name="name">Name of snap instance.</param>
        /// <param name="category">Category type.</param>
        /// <param name="dcmConstraint">Dcm snap constraint.</param>
        /// <param name="similarSketchCurves">Sketch curve candidates to check against. This is for the super sketcher bolt only.</param>.
        public SimilarCurveSnapInstance(Point3D snapPoint, IHasCurve ourCurve, Color color, ICollection<ITrimmedCurve> similarCurves, bool checkDistance, string name, SnapCategory category, DCMSnapConstraint dcmConstraint, ICollection<ISketchCurve> similarSketchCurves)
            : base(snapPoint, category)
        {
            this.ourCurve = ourCurve;
            this.similarCurves = similarCurves;
            this.color = color;
            this.name = name;
            this.checkDistance = checkDistance;
            this.dcmConstraintType = dcmConstraint;

            this.curveToRender = null;

            // With no sketch candidates the constraint passed in is kept as is and no closest
            // circle is searched.
            if (similarSketchCurves.Count > 0)
            {
                // True only when the super sketcher is licensed and at least one candidate belongs
                // to a DCubed sketch.
                bool atLeastOneSketchCurveDatumIsNotDCM = License.Instance.IsSuperSketcherEnabled && similarSketchCurves.Any(similarSketchCurve => similarSketchCurve.Parent.IsDCubedSketch);
                // True when no candidate belongs to a DCubed sketch; this also holds when the
                // license check above fails for the same reason.
                bool allSketchDatumCurvesAreDCB = similarSketchCurves.All(similarSketchCurve => !similarSketchCurve.Parent.IsDCubedSketch);

                // Without a usable DCubed candidate the instance drops back to Unsupported and
                // keeps the base SnapObject, so Render highlights the similar curves instead.
                if (!atLeastOneSketchCurveDatumIsNotDCM || allSketchDatumCurvesAreDCB)
                {
                    this.dcmConstraintType = DCMSnapConstraint.Unsupported;
                    return;
                }

                // Replaces SnapObject with the nearest DCubed circle; this is null when our curve
                // is not a circle or no candidate is a circle.
                this.SnapObject = this.FindClosestCircleFromCandidates(similarSketchCurves, out this.curveToRender);
            }
        }

        /// <summary>
        /// Getter for the curve that we are snapping to.
        /// </summary>
        public IHasCurve OurCurve
        {
            get { return this.ourCurve; }
        }


        /// <summary>
        /// Render method overridden for seeing which curves are similar.
        /// </summary>
        /// <param name="render">Graphics object with render methods.</param>
        /// <param name="renderMode">The render mode.</param>
        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // With Unsupported, the similar curves are drawn unless a super sketcher circle was
            // found; in that case nothing is drawn here.
            if (this.dcmConstraintType == DCMSnapConstraint.Unsupported)
            {
                if (!License.Instance.IsSuperSketcherEnabled || this.curveToRender == null)
                {
                    foreach (ITrimmedCurve similarCurve in this.similarCurves)
                    {
                        render.HighLightLine(similarCurve.GetPolyline(PolylineAccuracy.Auto), this.color, RenderingType.Selection);
                    }
                }
            }
            else if (this.curveToRender != null)
            {
                render.HighLightLine(this.curveToRender.GetPolyline(PolylineAccuracy.Auto), this.color, RenderingType.Selection);
            }
        }

        /// <summary>
        /// Getter for the IntersectionTrack.
        /// </summary>
        public override IHasCurve IntersectionTrack
        {
            get { return this.OurCurve; }
        }


        /// <summary>
        /// Creates a cloned copy.
        /// </summary>
        /// <returns>The clone, since we need this for intersections.</returns>
        public override SnapInstance Clone()
        {
            // Copies every field, so the clone keeps the DCM constraint, snap object and circle to render.
            return (SnapInstance)this.MemberwiseClone();
        }

        /// <summary>
        /// Transform this into the global modeler space.
        /// </summary>
        /// <param name="context">Used for transforming this snap instance relatively to the global modeler space.</param>
        /// <returns>Transformed copy.</returns>
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // The array is sized from Count and filled in enumeration order, so the collection
            // must not change while this runs.
            var transformedSimilarCurves = new ITrimmedCurve[similarCurves.Count];
            var counter = 0;
            foreach (var curve in similarCurves)
            {
                transformedSimilarCurves[counter++] = TrimmedCurve.Create(curve, context.TransformToContext);
            }
            // The snap point, our curve and every similar curve are moved by the same matrix so
            // they stay aligned in context space.
            return new SimilarCurveSnapInstance(context.TransformToContext * SnapPoint, TrimmedCurve.Create(ourCurve, context.TransformToContext), color, transformedSimilarCurves, checkDistance, name, Category);
        }

        /// <summary>
        /// Transform this to the window while doing a measurement.
        /// </summary>
        /// <param name="context">Used for transforming this snap instance relatively to the window for graphic rendering of lines.</param>
        /// <returns></returns>
        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            var transformedSimilarCurves = new ITrimmedCurve[similarCurves.Count];
            var counter = 0;
            foreach (var curve in similarCurves)
            {
                transformedSimilarCurves[counter++] = TrimmedCurve.Create(curve, context.TransformToWindow);
            }
            return new SimilarCurveSnapInstance(context.TransformToWindow * SnapPoint, TrimmedCurve.Create(ourCurve, context.TransformToWindow), color, transformedSimilarCurves, checkDistance, name, Category);
        }

        /// <summary>
        /// Name of snap instance.
        /// </summary>
        public override string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Parameter for if the hover was over a DCM driven constraint.
        /// </summary>
        public override DCMSnapConstraint DcmConstraint
        {
            get { return this.dcmConstraintType; }
        }

        /// <summary>
        /// Checks whether a given point is within the appropriate driving distance for a given item.
        /// </summary>
        /// <param name="cursorPoint">Cursor position</param>
        /// <param name="defaultHitDistance">Distance required when Constrain Smart is turned off</param>
        /// <returns>Whether target point is within distance.</returns>
        public override bool CheckWithinHitDistance(Point3D cursorPoint, double defaultHitDistance)
        {
            // When distance checking is off, any cursor position counts as a hit.
            if (!checkDistance)
            {
                return true;
            }
            return base.CheckWithinHitDistance(cursorPoint, defaultHitDistance);
        }


        /// <summary>
        /// Find the closest circle max radii circle from the similar curves of a root planar face circle edge.
        /// </summary>
        /// <param name="similarSketchCurves">Sketch curves to check against.</param>
        /// <param name="curveToRender">The curve that needs to be rendered.</param>
        private IBounded FindClosestCircleFromCandidates(ICollection<ISketchCurve> similarSketchCurves, out ITrimmedCurve curveToRender)
        {
            // The out value must be set on every path, including the early return for a non-circle
            // curve.
            curveToRender = null;

            // Only a circular curve has an origin to measure from; other curve kinds find no
            // candidate.
            var testCircle = this.ourCurve.Curve as Circle;
            if (testCircle == null)
            {
                return null;
            }

            IBounded closestCandidate = null;
            // This value is only read after the first candidate has set it, so the zero start is
            // never compared.
            double minimumDistance = 0;

            foreach (ISketchCurve sketchCurve in similarSketchCurves)
            {
                // Candidates from sketches that are not DCubed cannot take the constraint and are
                // skipped.
                if (!sketchCurve.Parent.IsDCubedSketch)
                {
                    continue;
                }

                var circleCurve = sketchCurve.TrimmedCurve.Curve as Circle;
                if (circleCurve == null)
                {
                    continue;
                }

                if (closestCandidate == null)
                {
                    closestCandidate = sketchCurve as IBounded;
                    // Distance is measured between circle centres only, so radius plays no part;
                    // for example, centres at (0,0,0) and (3,4,0) are 5 apart.
                    minimumDistance = (testCircle.Origin - circleCurve.Origin).Magnitude;
                    curveToRender = sketchCurve.TrimmedCurve;
                }
                else
                {
                    var currentDistance = (testCircle.Origin - circleCurve.Origin).Magnitude;
                    // The strict comparison keeps the earlier candidate when two centres are
                    // equally close.
                    if (minimumDistance > currentDistance)
                    {
                        closestCandidate = sketchCurve as IBounded;
                        minimumDistance = (testCircle.Origin - circleCurve.Origin).Magnitude;
                        curveToRender = sketchCurve.TrimmedCurve;
                    }
                }
            }

            return closestCandidate;
        }
    }
}
