/*
 * Provides an edge snap against a chamfer face held as the reference object: it looks for a face
 * edge matching the candidate edge and snaps to a point on it with a signed offset. Snap resolves
 * the candidate to a modeler edge and an edge snap candidate, then tries three matches in turn.
 * Either the edge belongs to the face, or a face edge has the same geometry as the candidate
 * curve, or a chamfer bottom edge midpoint lies within hit distance of that curve. The first two
 * snap at an edge midpoint with zero offset; the third snaps at the projected point with an offset
 * taken along the face normal. GetSnapInstance keeps one instance per edge candidate and updates
 * it on later calls.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using System;
using OblaLio.Modeler;
namespace OblaLio.UserInterface.Snap
{
    internal class SnapEdgeOnChamerFace : SnapProvider, ISolidSnapProvider
    {
        public SnapEdgeOnChamerFace(IInteractionContext context)
            : base(context)
        {
        }

        private bool LineDistance2Line(ILine line1, ILine line2, out double distance)
        {
            distance = 0.0;
            if ((line1 == null) || (line2 == null) || (!line1.Direction.IsParallelTo(line2.Direction)))
            {
                return false;
            }
            distance = line1.Origin.GetDistanceToLine(line2);
            return true;
        }

        private bool LineDistance2Plane(ILine line, IPlane plane, out double distance)
        {
            distance = 0.0;
            if ((line == null) || (plane == null) || (!line.Direction.IsPerpendicularTo(plane.Direction)))
            {
                return false;
            }
            Vector v = line.Origin - plane.Origin;
            distance = Vector.Dot(v, plane.Direction);
            if (distance < 0.0)
            {
                distance = -distance;
            }
            return true;
        }

        private bool PlaneDistance2Plane(IPlane plane1, IPlane plane2, out double distance)
        {
            distance = 0.0;
            if ((plane1 == null) || (plane2 == null) || (!plane1.Direction.IsParallelTo(plane2.Direction)))
            {
                return false;
            }
            Vector v = plane1.Origin - plane2.Origin;
            distance = Vector.Dot(v, plane2.Direction);
            if (distance < 0.0)
            {
                distance = -distance;
            }
            return true;
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // The reference object is taken as a nominal face and resolved to its master; a
            // missing candidate or a deleted face ends the snap.
            INominalFace nominalFace = (snapInfo.ReferenceObject as INominalFace).GetMaster();
            if ((snapInfo.Candidate == null) || (nominalFace == null) || nominalFace.IsDeleted)
            {
                yield break;
            }
            IEdge edge = snapInfo.Candidate.Bounded as IEdge;
            INominalEdge nominalEdge = (snapInfo.Candidate.Eval as INominalEdge).GetMaster();
            // The edge from the bounded object is replaced by the modeler edge of the evaluated
            // edge's master while that edge is alive.
            if (nominalEdge.IsAlive())
            {
                edge = nominalEdge.ModelerEdge;
            }
            SnapEdgeCandidate edgeCandidate = snapInfo.Candidate.Bounded as SnapEdgeCandidate;
            // A candidate that is not already an edge snap candidate is built from the live edge;
            // with neither, there is nothing to snap.
            if ((edgeCandidate == null) && (edge != null) && !edge.IsDeleted)
            {
                edgeCandidate = new SnapEdgeCandidate(edge, false);
            }
            if (edgeCandidate == null)
            {
                yield break;
            }
            // When the cursor snaps against more than one chamfer edge on two corresponding adjacent chamfer faces
            // (for example, both the upper and lower end of a chamfered step), the search stops at the first
            // edge of the face that meets the criteria instead of snapping the last one.
            bool parallelOk = false;
            Point3D? point; 
            point = null;
            // Signed distance of the snap from a chamfer bottom edge; the first two matches leave
            // it at zero.
            double Distance2ChamferBottomEdge = .0;
            double hitDistance = snapInfo.HitDistance;
            //第一次选中边
            while (!parallelOk)
            {
                ITrimmedCurve reference = edgeCandidate.TrimmedCurve;
                if ((edge != null) && !edge.IsDeleted)
                {
                    // First match: the edge is one of the face's own edges, so the snap sits at
                    // its midpoint.
                    if ((nominalFace as IDesignFace).ModelerFace.Edges.Contains(edge))
                    {
                        parallelOk = true;
                        Distance2ChamferBottomEdge = 0.0;
                        point = new Point3D?(edge.MidPoint);
                        break;
                    }
                    // Without a trimmed curve on the candidate, the edge itself becomes the curve
                    // tested below.
                    if (reference == null)
                    {
                        reference = edge;
                    }
                }
                // The remaining matches need a curve and a face recognized as a chamfer face.
                if ((reference == null) || !Chamfer3DHelper.IsChamferFace(nominalFace))
                {
                    yield break;
                }
                //第二次选中边
                foreach (IEdge eachEdge in (nominalFace as IDesignFace).ModelerFace.Edges)
                {
                    // Second match: a face edge whose geometry coincides with the reference curve.
                    if (GeometryComparisonHelper.CoincidentForms(eachEdge, reference))
                    {
                        //准备退出
                        parallelOk = true;
                        Distance2ChamferBottomEdge = 0.0;
                        point = new Point3D?(eachEdge.MidPoint);
                        break;
                    }
                }
                if (parallelOk)
                {
                    break;
                }
                Chamfer3DHelper.ChamferInformation chamferInfo = null;
                //第三次选中边
                if (!Chamfer3DHelper.IsChamferFaceCheckByRefPoint(nominalFace, FaceGeometry.MidPoint(nominalFace.ModelerFace), false, out chamferInfo))
                {
                    yield break;
                }
                Point3D bottomLineLeftMidPoint = chamferInfo.LeftEdge.ModelerEdge.MidPoint;
                Point3D bottomLineRightMidPoint = chamferInfo.RightEdge.ModelerEdge.MidPoint;
                IEdge chamferBottomLeftline = chamferInfo.LeftEdge.ModelerEdge;
                IEdge chamferBottomRightline = chamferInfo.RightEdge.ModelerEdge;
                // A candidate that is itself one of the bottom edges gets no snap from this
                // provider.
                if ((edge == chamferBottomLeftline) || (edge == chamferBottomRightline))
                {
                    yield break;
                }
                Point3D[] chamferBottomLineMidPoints = new Point3D[] { bottomLineLeftMidPoint, bottomLineRightMidPoint };
                //开始找边透视点
                for (int i = 0; i < 2; i++)
                {
                    Point3D   item = chamferBottomLineMidPoints[i];
                    // Each bottom edge midpoint is projected onto the reference curve; v runs from
                    // the midpoint to its projection, and the face normal at the midpoint gives
                    // the signed height of v.
                    ICurveEvaluation result = reference.ProjectPoint(item);
                    Vector v = result.Point - item;
                    Direction direction = FaceGeometry.Normal(nominalFace.ModelerFace, item);

                    //点到边的距离needsnap
                    if (v.Magnitude < hitDistance)
                    {
                        double val = Vector.Dot(v, direction); 
                        // The first hit within hit distance is always taken, and a later one
                        // replaces it only if its normal distance is smaller in absolute value.
                        // Example: left gives -0.3 and right gives 0.2, both within range, so the
                        // right projected point and 0.2 are kept.
                        if (!parallelOk || (Math.Abs(val) < Math.Abs(Distance2ChamferBottomEdge)))
                        {
                            
                            parallelOk = true;
                            Distance2ChamferBottomEdge = val;
                            point = new Point3D?(result.Point);                            
                        }
                    }
                }
                break;
            }
            if (parallelOk)
            {
                // The reference plane falls back to the reference face, or else to the chamfer
                // face itself, through its midpoint with its normal.
                IPlane referencePlane = snapInfo.ReferencePlane;
                if (referencePlane == null)
                {
                    SnapFaceCandidate referenceFace = snapInfo.ReferenceFace ?? new SnapFaceCandidate((nominalFace as IDesignFace).ModelerFace);
                    referencePlane = new Plane(referenceFace.MidPoint, referenceFace.Normal);
                }
                // The offset passed on is the normal distance times the square root of two; for
                // example 0.2 becomes about 0.283.
                yield return GetSnapInstance(snapInfo, edgeCandidate, referencePlane, Distance2ChamferBottomEdge*Math.Sqrt(2.0), point);
            }
        }

        private SnapInstance GetSnapInstance(SnapInfo snapInfo, SnapEdgeCandidate edge, IPlane referencePlane, double offset, Point3D? snapPoint)
        {
            SnapInstance instance;
            // A cached instance for this edge is updated in place with the new plane and offset,
            // and receives the snap point when there is one.
            if (instances.TryGetValue(edge, out instance))
            {
                (instance as SnapEdgeInstance)?.Update(snapInfo, edge, referencePlane, offset);
                if (snapPoint.HasValue)
                {
                    (instance as SnapEdgeInstance)?.TrySetSnapPoint(snapPoint.Value);
                }
                return instance; 
            }
            instance = new SnapEdgeInstance(snapInfo, edge, referencePlane, offset, Category);
            if (snapPoint.HasValue)
            {
                (instance as SnapEdgeInstance)?.TrySetSnapPoint(snapPoint.Value);
            }
            instances.Add(edge, instance);
            return instance;
        }

        public override bool NeedsCurve
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Reported under the general edge category, while Type identifies the chamfer-face edge
        /// snap.
        /// </summary>
        public override SnapCategory Category
        {
            get
            {
                return SnapCategory.SnapEdge;
            }
        }

        public SnapType Type
        {
            get
            {
                return SnapType.EdgeOnChamerFace;
            }
        }
    }
}
