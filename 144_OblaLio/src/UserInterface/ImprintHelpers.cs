/*
 * Defines selectable problem areas for imprint results on faces, edges and sketch curves, plus a
 * helper that builds the summary message. Each area keeps a collection of projected trimmed
 * curves, and the edge and sketch-curve areas also keep a point. Box selection, hit testing,
 * bounding boxes and rendering use the curves when there are any, and the edge and sketch-curve
 * areas use the point otherwise. Hit testing and rendering ask the base ShowSpot whether to show
 * one spot at the bounding-box center. Each Clone builds a new area with a null parent.
 * PopulateDisplayMessage joins a message-type text with singular or plural curve and point counts.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks target faces and shows the curves projected onto them; it has no point, so all its
    /// selection and drawing comes from projectedCurves.
    /// </summary>
    internal class ImprintFaceProblemArea : SphereProblemArea<INominalFace>
    {
        /// <summary>
        /// Every box-selection, bounding-box, hit-test and drawing path in this class iterates this
        /// collection.
        /// </summary>
        private readonly ICollection<ITrimmedCurve> projectedCurves;
        private readonly double imprintTolerance;

        /// <summary>
        /// desFaces become the base typed evaluations, which TargetFaces reads back; allFaces is
        /// only stored here. The base also gets null, the helper's minimum sphere radius in pixels,
        /// and 55, all passed unchanged.
        /// </summary>
        public ImprintFaceProblemArea(UIObject parent, ICollection<INominalFace> desFaces, ICollection<INominalFace> allFaces, ICollection<ITrimmedCurve> projectedCurves, double imprintTolerance)
            : base(parent, desFaces, null, SphereProblemAreaHelper.MinSphereRadiusPixels, 55)
        {
            this.projectedCurves = projectedCurves;
            this.imprintTolerance = imprintTolerance;
            AllFaces = allFaces;
        }

        public ICollection<INominalFace> TargetFaces
        {
            get { return TypedEvals; }
        }

        public ICollection<INominalFace> AllFaces { get; private set; }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return projectedCurves; }
        }

        public double ImprintTolerance
        {
            get { return imprintTolerance; }
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// A partial pick box selects the area if any curve is caught, and a full pick box selects
        /// it only if every curve is caught. With no curves, partial mode gives false and full mode
        /// gives true, because the loop never runs.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (pickBoxInfo.PartialSelect)
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                        return true;
                }
                return false;
            }

            foreach (var trimmedCurve in projectedCurves)
            {
                if (!PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Unions the curve boxes in model space; for example, curves spanning x 0..1 and x 3..4
        /// give a box spanning x 0..4. It stays Box.Empty when there are no curves.
        /// </summary>
        protected override Box ComputeEvalsBoundingBox()
        {
            var box = Box.Empty;
            foreach (var trimmedCurve in projectedCurves)
            {
                box += trimmedCurve.GetBoundingBox(Matrix.Identity);
            }
            return box;
        }

        /// <summary>
        /// When the area shows a spot, only the spot sphere can be hit. Otherwise each curve's
        /// tessellated polyline is tested in order, and the first hit returns the point found on
        /// that polyline.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            // A dead area returns no hit, so it cannot be picked.
            if (!IsAlive)
                return SelectionHit.Empty;
            
            var center = BoundingBox.Center;

            SpotInfo spotInfo;
            if (ShowSpot(graphics, out spotInfo))
            {
                // spotInfo.Radius is in model units, unlike RadiusPixels, which is used for
                // drawing.
                if (CursorRay.IsSelectSphere(cursorRay, center, spotInfo.Radius))
                    return new SelectionHit(this, center, cursorRay.Ray);
            }
            else
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    Point3D point;
                    if (CursorRay.IsSelectPolyline(cursorRay, trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), out point))
                        return new SelectionHit(this, point, cursorRay.Ray);
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Returns true on every path, including when the area is not alive and draws nothing.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!IsAlive)
                return true;

            SpotInfo spotInfo;
            // Unlike GetFirstHit, the curves below are still drawn when a spot is shown, so the
            // spot is added on top of the curves and does not replace them.
            if (ShowSpot(graphics, out spotInfo))
            {
                var myLocation = BoundingBox.Center;
                var color = Selected || highlight ? SelectedProblemColor : ProblemColor;
                graphics.DrawSpot(myLocation, spotInfo.RadiusPixels, color);
            }

            // The curves are drawn only when a graphics scene is found for this graphics object;
            // without one, only the spot can appear.
            var scene = GraphicsScene.GetScene(graphics);
            if (scene != null)
            {
                // Selection or highlight raises the red's alpha from 80 to 200.
                var color = (Selected || highlight) ? Color.FromArgb(200, Color.Red) : Color.FromArgb(80, Color.Red);
                foreach (var trimmedCurve in projectedCurves)
                {
                    graphics.DrawLine(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, color, false);
                }
            }
            return true;
        }

        /// <summary>
        /// The clone has no parent and holds the same collection objects and tolerance as this
        /// area.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new ImprintFaceProblemArea(null, TypedEvals, AllFaces, projectedCurves, imprintTolerance);
        }
    }

    internal partial class ImprintEdgeProblemArea : SphereProblemArea<INominalEdge>
    {
        /// <summary>
        /// The point is used for box selection, hit testing and drawing whenever projectedCurves is
        /// empty.
        /// </summary>
        private readonly Point3D point;
        private readonly INominalFace nomFace;
        private readonly ICollection<ITrimmedCurve> projectedCurves;
        /// <summary>
        /// The pixel size of the point marker; ShowSphere turns it into a model-space radius, and
        /// Render draws it directly in pixels.
        /// </summary>
        private const int minSphereRadiusPixels = 15;
        private readonly double imprintTolerance;
        /// <summary>
        /// Exposed through AllEvalutions and passed on by Clone.
        /// </summary>
        private readonly ICollection<IEvaluation> definingEvals;

        /// <summary>
        /// Only the point and definingEvals are stored; the edges go to the base as typed
        /// evaluations, together with a null argument.
        /// </summary>
        public ImprintEdgeProblemArea(UIObject parent, ICollection<INominalEdge> edges, Point3D point, ICollection<IEvaluation> definingEvals)
            : base(parent, edges, null)
        {
            this.point = point;
            this.definingEvals = definingEvals;
        }

        public double ImprintTolerance
        {
            get { return imprintTolerance; }
        }

        public ICollection<IEvaluation> AllEvalutions
        {
            get {return definingEvals; }
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return projectedCurves; }
        }

        public INominalFace NominalFace
        {
            get { return nomFace; }
        }

        public ICollection<INominalEdge> TargetEdges
        {
            get { return TypedEvals; }
        }

        public Point3D Point
        {
            get { return point; }
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// Uses the same any-or-every rule as the face area when there are curves. With no curves,
        /// both modes test only whether the box picks the point.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (pickBoxInfo.PartialSelect)
            {

                if (projectedCurves.Count != 0)
                {
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                            return true;
                    }
                    return false;
                }
                // We did not project onto target face, so we fall back to using the point.
                return PickBoxHelper.SelectPoint(pickBoxInfo, point);
            }
            if (projectedCurves.Count != 0)
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    if (!PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                        return false;
                }
                return true;
            }

            // We did not project onto target face, so we fall back to using the point.
            return PickBoxHelper.SelectPoint(pickBoxInfo, point);
        }

        /// <summary>
        /// With curves, it follows the face area's logic and returns no hit if nothing matches.
        /// With no curves, it tests a sphere around the point whose radius comes from ShowSphere.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!IsAlive)
                return SelectionHit.Empty;

            if (projectedCurves.Count != 0)
            {
                var bbCenter = BoundingBox.Center;
                SpotInfo spotInfo;
                if (ShowSpot(graphics, out spotInfo))
                {
                    if (CursorRay.IsSelectSphere(cursorRay, bbCenter, spotInfo.Radius))
                        return new SelectionHit(this, bbCenter, cursorRay.Ray);
                }
                else
                {
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        Point3D hitPoint;
                        if (CursorRay.IsSelectPolyline(cursorRay, trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), out hitPoint))
                            return new SelectionHit(this, hitPoint, cursorRay.Ray);
                    }
                }
                return SelectionHit.Empty;
            }
            double radius;
            if (ShowSphere(graphics, out radius))
            {
                if (CursorRay.IsSelectSphere(cursorRay, point, radius))
                    return new SelectionHit(this, point, cursorRay.Ray);
            }
            else if (CursorRay.IsSelectPoint(cursorRay, point))
            {
                return new SelectionHit(this, point, cursorRay.Ray);
            }
            
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Gives the bounds of the body that owns nomFace, or Box.Empty when there is no face.
        /// </summary>
        protected override Box ComputeSingleBodyBoundingBox()
        {
            if (nomFace != null)
            {
                var parent = nomFace.Parent;
                // The transform from the master body to this occurrence is used only with the
                // display's bounding box.
                var transform = TransformOcc.GetTransformFromMaster(parent);
                var display = GraphicsSceneContext.GetBodyDisplay(parent.GetMaster());
                // When there is no body display, the body's own box under the identity matrix is
                // used, without the occurrence transform.
                return display == null ? parent.GetBoundingBox(Matrix.Identity) : display.GetBoundingBox(transform);
            }
            return Box.Empty;
        }

        protected override Box ComputeEvalsBoundingBox()
        {
            var box = Box.Empty;
            if (projectedCurves.Count != 0)
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    box += trimmedCurve.GetBoundingBox(Matrix.Identity);
                }
            }
            return box;
        }

        /// <summary>
        /// The normal colour is translucent red, and a translucent green is used when the area is
        /// excluded; both have alpha 80.
        /// </summary>
        protected Color CustomProblemColor
        {
            get
            {
                return !IsExcluded ? Color.FromArgb(80, Color.Red) : Color.FromArgb(80, Color.FromArgb(60, 128, 60));
            }
        }

        /// <summary>
        /// The selected counterpart uses alpha 200 with red, or Color.Green when the area is
        /// excluded.
        /// </summary>
        protected Color CustomSelectedProblemColor
        {
            get
            {
                return !IsExcluded ? Color.FromArgb(200, Color.Red) : Color.FromArgb(200, Color.Green);
            }
        }

        /// <summary>
        /// With curves, it draws an optional center spot and then the curves in the exclusion-aware
        /// custom colours. With no curves, it draws a marker at the point. Every path returns true.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!IsAlive)
                return true;

            if (projectedCurves.Count != 0)
            {
                SpotInfo spotInfo;
                if (ShowSpot(graphics, out spotInfo))
                {
                    var myLocation = BoundingBox.Center;
                    var color = Selected || highlight ? SelectedProblemColor : ProblemColor;
                    graphics.DrawSpot(myLocation, spotInfo.RadiusPixels, color);
                }
                var scene = GraphicsScene.GetScene(graphics);
                if (scene != null)
                {
                    var color = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        graphics.DrawLine(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, color, false);
                    }
                }
                return true;
            }

            // The 15-pixel spot is drawn first and the 4-pixel dot second, so the small dot is
            // drawn after the larger spot at the same point.
            var lineColor = Selected || highlight ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(point, minSphereRadiusPixels, lineColor);
            var dotColor = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;
            graphics.DrawSpot(point, 4, dotColor);
            return true;
        }

        /// <summary>
        /// Converts the pixel size to model units at the point; for example, a pixel size of 0.002
        /// gives a radius of 15 × 0.002 = 0.03. It returns true.
        /// </summary>
        private bool ShowSphere(IGraphics graphics, out double newRadius)
        {
            double pixelSize = graphics.GetPixelSize(point);
            newRadius = minSphereRadiusPixels * pixelSize;
            return true;
        }

        /// <summary>
        /// Builds a new area from the typed edges, the point and the same definingEvals collection,
        /// with no parent.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new ImprintEdgeProblemArea(null, TypedEvals, point, definingEvals);
        }
    }

    internal partial class ImprintSketchCurveProblemArea : SphereProblemArea<ISketchCurve>
    {
        /// <summary>
        /// The point is used for selection and drawing when there are no projected curves.
        /// </summary>
        private readonly Point3D point;
        private readonly ICollection<IEvaluation> others;
        /// <summary>
        /// Read by AllEvals and SuperEval. When it is an INominalFace that has not been deleted, it
        /// sets the single-body bounding box.
        /// </summary>
        private readonly IEvaluation superEval;
        private readonly ICollection<ITrimmedCurve> projectedCurves;
        private readonly double imprintTolerance;
        private const int minSphereRadiusPixels = 15;


        /// <summary>
        /// Only others and the point are stored; the sketch curves go to the base as typed
        /// evaluations.
        /// </summary>
        public ImprintSketchCurveProblemArea(UIObject parent, ICollection<ISketchCurve> sketchCurves, ICollection<IEvaluation> others, Point3D point)
            : base(parent, sketchCurves, null)
        {
            this.others = others;
            this.point = point;
        }

        /// <summary>
        /// Builds a new list on each call, in the order others, then Evals, then superEval, and
        /// skips any that are null. For example, two others, one eval and a set superEval give four
        /// items.
        /// </summary>
        public ICollection<IEvaluation> AllEvals
        {
            get
            {
                List<IEvaluation> list = new List<IEvaluation>();

                if (others != null)
                    list.AddRange(others);
                if (Evals != null)
                    list.AddRange(Evals);
                if (superEval != null)
                    list.Add(superEval);
                return list;
            }
        }

        public double ImprintTolerance
        {
            get { return imprintTolerance; }
        }

        public ICollection<ISketchCurve> TargetSketchCurves
        {
            get { return (TypedEvals); }
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get { return projectedCurves; }
        }

        public IEvaluation SuperEval
        {
            get { return superEval; }
        }

        public Point3D Point
        {
            get { return point; }
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        /// <summary>
        /// Uses the same rule as the edge area: any curve for a partial box, every curve for a full
        /// box, and only the point when there are no curves.
        /// </summary>
        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            if (pickBoxInfo.PartialSelect)
            {
                if (projectedCurves.Count != 0)
                {
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                            return true;
                    }
                    return false;
                }
                // We did not project onto target face, so we fall back to using the point.
                return PickBoxHelper.SelectPoint(pickBoxInfo, point);
            }
            if (projectedCurves.Count != 0)
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    if (!PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve))
                        return false;
                }
                return true;
            }

            // We did not project onto target face, so we fall back to using the point.
            return PickBoxHelper.SelectPoint(pickBoxInfo, point);
        }

        /// <summary>
        /// With curves, it tests the center spot or the curve polylines. With no curves, it tests a
        /// sphere around the point whose radius is 15 pixels in model units.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!IsAlive)
                return SelectionHit.Empty;

            if (projectedCurves.Count != 0)
            {
                var bbCenter = BoundingBox.Center;
                SpotInfo spotInfo;
                if (ShowSpot(graphics, out spotInfo))
                {
                    if (CursorRay.IsSelectSphere(cursorRay, bbCenter, spotInfo.Radius))
                        return new SelectionHit(this, bbCenter, cursorRay.Ray);
                }
                else
                {
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        Point3D hitPoint;
                        if (CursorRay.IsSelectPolyline(cursorRay, trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), out hitPoint))
                            return new SelectionHit(this, hitPoint, cursorRay.Ray);
                    }
                }
                return SelectionHit.Empty;
            }
            double radius;
            if (ShowSphere(graphics, out radius))
            {
                if (CursorRay.IsSelectSphere(cursorRay, point, radius))
                    return new SelectionHit(this, point, cursorRay.Ray);
            }
            else if (CursorRay.IsSelectPoint(cursorRay, point))
            {
                return new SelectionHit(this, point, cursorRay.Ray);
            }

            return SelectionHit.Empty;
        }

        protected override Box ComputeEvalsBoundingBox()
        {
            var box = Box.Empty;
            if (projectedCurves.Count != 0)
            {
                foreach (var trimmedCurve in projectedCurves)
                {
                    box += trimmedCurve.GetBoundingBox(Matrix.Identity);
                } 
            }
            return box;
        }

        /// <summary>
        /// Returns Box.Empty unless superEval is a face that has not been deleted. The IsDeleted
        /// check comes before Parent is read.
        /// </summary>
        protected override Box ComputeSingleBodyBoundingBox()
        {
            var nomFace = superEval as INominalFace;
            if (nomFace == null)
                return Box.Empty;
            if (nomFace.IsDeleted)
                return Box.Empty;

            var nomBody = nomFace.Parent;
            var transform = TransformOcc.GetTransformFromMaster(nomBody);
            var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(nomBody.GetMaster());
            // Without a body display, the body box is taken under the identity matrix instead of
            // the occurrence transform.
            return bodyDisplay == null ? nomBody.GetBoundingBox(Matrix.Identity) : bodyDisplay.GetBoundingBox(transform);
        }

        /// <summary>
        /// Unlike the edge area, the curves and the inner dot use fixed red colours that do not
        /// depend on IsExcluded; alpha is 200 when selected or highlighted and 80 otherwise.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!IsAlive)
                return true;

            if (projectedCurves.Count != 0)
            {
                SpotInfo spotInfo;
                if (ShowSpot(graphics, out spotInfo))
                {
                    var myLocation = BoundingBox.Center;
                    var color = Selected || highlight ? SelectedProblemColor : ProblemColor;
                    graphics.DrawSpot(myLocation, spotInfo.RadiusPixels, color);
                }
                var scene = GraphicsScene.GetScene(graphics);
                if (scene != null)
                {
                    var color = (Selected || highlight) ? Color.FromArgb(200, Color.Red) : Color.FromArgb(80, Color.Red);
                    foreach (var trimmedCurve in projectedCurves)
                    {
                        graphics.DrawLine(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, color, false);
                    }
                }
                return true;
            }

            // The fallback marker is a 15-pixel spot in the problem colour with a 4-pixel red dot
            // drawn after it.
            var lineColor = Selected || highlight ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot(point, minSphereRadiusPixels, lineColor);
            var dotColor = (Selected || highlight) ? Color.FromArgb(200, Color.Red) : Color.FromArgb(80, Color.Red);
            graphics.DrawSpot(point, 4, dotColor);

            return true;
        }

        /// <summary>
        /// Gives the model-space radius of the 15-pixel marker at the point's pixel size, and
        /// returns true.
        /// </summary>
        private bool ShowSphere(IGraphics graphics, out double newRadius)
        {
            double pixelSize = graphics.GetPixelSize(point);
            newRadius = minSphereRadiusPixels * pixelSize;
            return true;
        }

        /// <summary>
        /// The returned area is built from the typed sketch curves, others and the point, with no
        /// parent.
        /// </summary>
        public override IProblemArea Clone()
        {
            var list = new List<IEvaluation>();

            if (others != null)
                list.AddRange(others);
            if (superEval != null)
                list.Add(superEval);

            return new ImprintSketchCurveProblemArea(null, TypedEvals, others, point);
        }
    }

    public static class ImprintDisplayHelper
    {
        /// <summary>
        /// Returns an empty string when neither count is positive. Otherwise it starts with the
        /// text for the message type and appends the curve part, then the point part. For example,
        /// FindMessage with one curve and three points gives the find text, then the singular curve
        /// text and ", ", then the plural point text formatted with 3, then ".".
        /// </summary>
        public static string PopulateDisplayMessage(ImprintMessageType imprintMessageType, int numPoints, int numCurves)
        {
            string message = string.Empty;
            if (numPoints > 0 || numCurves > 0)
            {
                switch (imprintMessageType)
                {
                    case ImprintMessageType.FindMessage:
                        message = Properties.Resources.ImprintFindText;
                        break;
                    case ImprintMessageType.FindTruncatedMessage:
                        message = Properties.Resources.ImprintFindTruncatedText;
                        break;
                    case ImprintMessageType.FixMessage:
                        message = Properties.Resources.ImprintFixText;
                        break;
                    // An unrecognised message type gives an empty prefix, but the counts are still
                    // appended.
                    default:
                        message = string.Empty;
                        break;
                }
                // The curve part ends with ", " when a point part follows and with "." when it
                // does not, so the message always ends with a full stop.
                if (numCurves == 1)
                    message += Properties.Resources.ImprintCurveSingular + (numPoints > 0 ? ", " : ".");
                else if (numCurves > 1)
                    message += string.Format(Properties.Resources.ImprintCurvePlural, numCurves) + (numPoints > 0 ? ", " : ".");

                // A count of zero or less adds no point part, and the curve part has already ended
                // with ".".
                if (numPoints == 1)
                    message += Properties.Resources.ImprintPointSingular + ".";
                else if (numPoints > 1)
                    message += string.Format(Properties.Resources.ImprintPointPlural, numPoints) + ".";
            }
            return message;
        }
    }
}
