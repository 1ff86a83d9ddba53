/*
 * Models a parallel-face snap target as a plane patch: a plane through the snap point whose normal
 * is the reference plane's DirZ, plus a UV box on that plane that bounds what is drawn. The
 * snap-info constructor builds the plane and box from either a datum plane or a face candidate.
 * ConvertToContext and ConvertToWindow transform the snap point and pass it to the transforming
 * constructor, which carries the plane, box, hit distance and candidate into the new space. Render
 * draws the patch and then highlights the candidate's face or datum, and Clone shares the plane
 * and box with its source.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Scripting;
using OblaLio.Sketch;
using static System.Math;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.UserInterface.Snap
{
    class SnapFaceInstance : SnapInstance<SnapFaceCandidate>
    {
        #region private fields

        /// <summary>
        /// Origin is the snap point and normal is the reference plane's DirZ; every UV value in
        /// extent is a parameter of this plane.
        /// </summary>
        private readonly IPlane plane;
        private readonly BoxUV extent;

        #endregion

        /// <summary>
        /// Copies by reference: the new instance shares plane, extent and candidate with other
        /// instead of rebuilding them.
        /// </summary>
        public SnapFaceInstance(SnapFaceInstance other)
            : base(other.SnapPoint, other.Category)
        {
            SnapType = other.SnapType;
            plane = other.plane;
            extent = other.extent;
            HitDistance = other.HitDistance;
            Candidate = other.Candidate;
        }

        public SnapFaceInstance(SnapFaceInstance other, Point3D newSnapPoint, IInteractionContext context, bool toWindow)
            : base(newSnapPoint, other.Category)
        {
            Matrix transform;
            if (toWindow)
            {
                transform = context.TransformToWindow;
            }
            else
            {
                transform = context.TransformToContext;
            }
            SnapType = other.SnapType;
            plane = other.plane.CreateTransformedCopy(transform);
            // The box cannot be transformed directly because its UV values belong to the old
            // plane, so the corners the indexer gives for (0,0) and (1,1) are evaluated to 3D on
            // the old plane, transformed, and projected onto the transformed plane to get new
            // parameters.
            extent = new BoxUV(
                plane.ProjectPoint(transform * other.plane.Evaluate(other.extent[0.0, 0.0]).Point).Param,
                plane.ProjectPoint(transform * other.plane.Evaluate(other.extent[1.0, 1.0]).Point).Param);
            HitDistance = (transform * other.HitDistance);
            // toWindow selects both the matrix and the candidate conversion, so plane, box, hit
            // distance and candidate all end up in the same space.
            Candidate = toWindow ? other.Candidate.ConvertToWindow(context) : other.Candidate.ConvertToContext(context);
        }

        public SnapFaceInstance(SnapInfo snapInfo, IInteractionWindow window, IPlane referencePlane, SnapCategory category)
            : base(category)
        {
            SnapType = SnapType.SnapFaceParallel;
            HitDistance = snapInfo.HitDistance;
            Candidate = snapInfo.Candidate;

            // The datum branch runs when Bounded is an IDatum; otherwise the face branch works
            // from snapFaceToCheck.
            var snapFaceToCheck = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            var snapPlaneToCheck = snapInfo.Candidate.Bounded as IDatum;

            SnapObject = snapFaceToCheck; //which will be map into part
            if (snapPlaneToCheck != null)
            {
                var datumPlane = snapPlaneToCheck.Plane;

                // The snap point has to be set before the plane is built, because the plane is
                // centred on SnapPoint.
                TrySetSnapPoint(datumPlane.Origin); //first
                plane = new Plane(SnapPoint, referencePlane.DirZ);// parallel to reference face, Centred at the first

                var datumOcc = snapPlaneToCheck as DatumOcc;
                if (datumOcc != null)
                {
                    var inv = datumOcc.TransformFromMaster.Inverse;
                    plane.CreateTransformedCopy(inv);
                }

                // Do not use the bounded length of the target plane to draw the snap
                // target.  Instead use the size of the active datum plane display.
                var planeDisplay = window.ActiveView.DemandDatumDisplay(snapPlaneToCheck);
                // The drawn size comes from the active view's datum display; when the view returns
                // no display the box stays empty.
                if (planeDisplay != null)
                    extent = planeDisplay.GetExtent(window.ActiveView);
                else
                    extent = BoxUV.Empty;
            }

            else
            {
                TrySetSnapPoint(snapFaceToCheck.MidPoint);
                plane = new Plane(SnapPoint, referencePlane.DirZ);
                // the extent are the min and max points in the plane space
                extent = BoxUV.Empty;
                // Each bounding-box corner projected onto the plane gives a UV parameter, and
                // uniting them from Empty gives the smallest UV box holding all of them.
                foreach (Point3D corner in snapFaceToCheck.GetBoundingBox(Matrix.Identity).Corners)
                {
                    extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(corner).Param));
                }
                // add the reference face corners
                if (snapInfo.ReferenceFace != null)
                {
                    foreach (Point3D corner in snapInfo.ReferenceFace.GetBoundingBox(Matrix.Identity).Corners)
                    {
                        extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(corner).Param));
                    }
                }
                else
                {
                    // Without a reference face the plane origin, which is the snap point, is added
                    // so the box always contains the snap location.
                    extent = BoxUV.Unite(extent, new BoxUV(plane.ProjectPoint(plane.Origin).Param));
                }
                // expand the extent away from the selected face to show the resulting face
                var offset = Min(extent.IntervalU.Span * 0.15, extent.IntervalV.Span * 0.15);
                var intervalU = extent.IntervalU.Inflate(offset);
                var intervalV = extent.IntervalV.Inflate(offset);
                extent = new BoxUV(intervalU, intervalV);
            }
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            SnapHelper.DrawPlane(render, plane, extent);

            if (Candidate != null)
            {
                // A face takes precedence over a datum, and anything reporting IsDeleted is not
                // highlighted; the plane patch is drawn either way.
                var faceDraw = Candidate.Eval as INominalFace;
                var planeDraw = Candidate.Eval as IDatum;
                if (faceDraw != null && !faceDraw.IsDeleted)
                {
                    render.DrawFace(faceDraw, SelectionStyle.Highlight, false, true);
                }
                else if (planeDraw != null && !planeDraw.IsDeleted)
                {
                    render.DrawDatum(planeDraw, SelectionStyle.Highlight);
                }
            }
        }

        /// <summary>
        /// Face snaps have no intersection track, so this is always null.
        /// </summary>
        public override IHasCurve IntersectionTrack
        {
            get { return null; }
        }

        public override SnapInstance Clone()
        {
            return new SnapFaceInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // Only the snap point is transformed here; the constructor transforms the plane, box,
            // hit distance and candidate.
            return new SnapFaceInstance(this, context.TransformToContext * SnapPoint, context, false);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new SnapFaceInstance(this, context.TransformToWindow * SnapPoint, context, true);
        }

        public override string Name
        {
            get { return string.Empty; }
        }
    }
}
