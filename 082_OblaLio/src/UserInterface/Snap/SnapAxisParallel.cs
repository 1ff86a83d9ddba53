/*
 * Offers an axis-parallel snap for 3D picking: when the face under the cursor is a cylinder, cone
 * or torus whose axis lies parallel to the reference plane, it proposes a point on the line
 * through the plane origin along the plane normal. Snap resolves the candidate face, settles a
 * reference plane from the snap info or the reference face, and filters by surface kind and axis
 * orientation. It then tests how far the axis passes from that normal line. A hit within the hit
 * distance becomes an instance through GetSnapInstance, which reuses the cached instance for the
 * same face while its snap point is unchanged.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface.Snap
{
    internal class SnapAxisParallel : SnapProvider, ISolidSnapProvider
    {
        public SnapAxisParallel(IInteractionContext context)
            : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // With no candidate under the cursor there is nothing to snap to.
            if (snapInfo.Candidate == null) yield break;

            SnapFaceCandidate cylinder = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            // A candidate that is not already a face snap candidate is wrapped from its design
            // face, but only while the nominal face is not deleted; any other bounded object
            // leaves cylinder null and ends the search below.
            if (cylinder == null)
            {
                INominalFace nominalFace = (snapInfo.Candidate.Bounded as INominalFace);
                if ((nominalFace != null) && !nominalFace.IsDeleted)
                {
                    cylinder = new SnapFaceCandidate((nominalFace as IDesignFace).ModelerFace);
                }

            }

            SnapFaceCandidate referenceFace = snapInfo.ReferenceFace;

            if (cylinder == null) yield break;

            // The reference face is never snapped against its own axis.
            if (cylinder == referenceFace) yield break;

            IPlane referencePlane = snapInfo.ReferencePlane;
            // Without an explicit reference plane, one is built through the reference face
            // midpoint with the face normal.
            if (referencePlane == null && snapInfo.ReferenceFace != null)
            {
                referencePlane = new Plane(referenceFace.MidPoint, referenceFace.Normal);
            }

            if (referencePlane == null) yield break;

            ISurface surface = cylinder.Surface;
            IHasAxis hasAxis = surface as IHasAxis;

            if (hasAxis == null) yield break;

            // Only these three axis-bearing surface kinds qualify, and the next check also
            // requires them to expose an origin.
            if (!(surface is ICylinder || surface is ICone || surface is ITorus)) yield break;


            if (!(surface is IHasOrigin)) yield break;

            ILine axis = hasAxis.Axis;

            // The axis must be perpendicular to the plane normal, that is, parallel to the plane.
            if (!axis.Direction.IsPerpendicularTo(referencePlane.DirZ)) yield break;

            // An axis that coincides with the current reference axis is skipped.
            if (snapInfo.ReferenceAxis != null && GeometryComparisonHelper.CoincidentForms(axis, snapInfo.ReferenceAxis)) yield break;

            // project1 is the axis point nearest the plane origin and project2 is its foot on the
            // normal line through that origin, so their gap is the in-plane offset of the axis.
            // Example: origin (0,0,0), normal Z, axis along X through (0,0.2,5) gives project1
            // (0,0.2,5) and project2 (0,0,5), a gap of 0.2; with hit distance 0.5 it snaps at
            // (0,0,5).
            Point3D project1 = axis.ProjectPoint(referencePlane.Origin).Point;
            ILine referenceAxis = new Line(referencePlane.Origin, referencePlane.DirZ);
            Point3D project2 = referenceAxis.ProjectPoint(project1).Point;

            if ((project1 - project2).Magnitude < snapInfo.HitDistance)
            {
                // The axis extent carried by the snap comes from projecting the corners of the
                // face's bounding box, under the identity matrix, onto the axis.
                Box box = cylinder.GetBoundingBox(Matrix.Identity);
                Point3D start = axis.ProjectPoint(box.Minimum).Point;
                Point3D end = axis.ProjectPoint(box.Maximum).Point;
                yield return GetSnapInstance(snapInfo, cylinder, project2, start, end, referenceFace, referencePlane);

            }
                
        }

        private SnapInstance GetSnapInstance(SnapInfo snapInfo, SnapFaceCandidate snapFace, Point3D snapPoint,
                                             Point3D axisStart,
                                             Point3D axisEnd, SnapFaceCandidate referenceFace, IPlane referencePlane)
        {
            SnapInstance instance;
            // Instances are cached per face: a cached entry is returned only if it is an
            // axis-parallel instance at the same snap point, otherwise it is removed and replaced,
            // so the map holds at most one entry per face.
            if (instances.TryGetValue(snapFace, out instance))
            {
                SnapAxisParallelInstance snapAxisParallelInstance = instance as SnapAxisParallelInstance;
                if (snapAxisParallelInstance != null && snapAxisParallelInstance.SnapPoint == snapPoint)
                {
                    return snapAxisParallelInstance;
                }
                instances.Remove(snapFace); 
            }
            instance = new SnapAxisParallelInstance(snapInfo, snapPoint, axisStart, axisEnd, referenceFace,
                                                    referencePlane, Category);
            instances.Add(snapFace, instance);

            return instance;
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapAxisParallel; }
        }

        public SnapType Type
        {
            get { return SnapType.AxisParallel; }
        }
    }
}
