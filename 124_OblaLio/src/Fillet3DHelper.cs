/*
 * Static helpers for round (fillet) work on nominal faces and edges. They build a planar preview
 * arc at a sharp edge and detect the case of two opposite convex edges. They build a corner blend
 * solid for that case and classify fillet, cross-section, connector and transition faces. They
 * also store variable-radius fillet points as face attributes on the owning part, work out fillet
 * tracks and end points, delete fillet chains and make fillet surfaces. The corner path runs from
 * CreatePreviewArc through IsCaseOfOppositeConvexEdges, whose corner point and edges feed
 * CreateFFBlendCorner. Many methods map occurrences to their master objects and transform results
 * back with the occurrence's TransformFromMaster.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// The class has no fields; every member works only on its arguments and the modeler objects
    /// they reach. The only state it changes lies outside it: the part's face attributes, modeler
    /// face fillet info, and the bodies it creates and disposes.
    /// </summary>
    public static class Fillet3DHelper
    {
        /// <summary>
        /// Create a preview arc for the edge which will be filleted
        /// </summary>
        /// <param name="nomEdge"></param>
        /// <param name="pntOnEdge"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static OblaLio.Geometry.Arc CreatePreviewArc(
            INominalEdge nomEdge,
            OblaLio.Geometry.Point3D pntOnEdge,
            double radius)
        {
            // IsFilletEdge accepts only a live edge with exactly two faces that is not smooth, so
            // smooth or boundary edges give no preview and the caller gets null.
            if (!Fillet3DHelper.IsFilletEdge(nomEdge))
            {
                return null;
            }

            // The first and last fins of the modeler edge are taken as its two sides, one on each
            // adjacent face.
            ICollection<OblaLio.Modeler.IFin> fins = nomEdge.ModelerEdge.Fins;
            OblaLio.Modeler.IFin fin1 = CollectionHelper.GetFirstMember(fins);
            OblaLio.Modeler.IFin fin2 = CollectionHelper.GetLastMember(fins);
            // When both fins lie on one face there is no angle between two faces to round, so no
            // preview arc is made.
            if (fin1.Face == fin2.Face)
            {
                return null;
            }

            // Negating each outward normal at the picked point gives a direction pointing into the
            // material of that face. These become the two arc legs axis1 and axis2 in the
            // four-argument overload.
            OblaLio.Geometry.Direction dir1 = -FinHelper.OutwardNormal(fin1, pntOnEdge);
            OblaLio.Geometry.Direction dir2 = -FinHelper.OutwardNormal(fin2, pntOnEdge);

            // Equal legs would make the bisector equal to axis1, so the cross product in the
            // builder would be zero and radius divided by its magnitude would be infinite. The
            // legs are therefore spread apart first.
            if (dir1.Equals(dir2))
            {
                OblaLio.Geometry.ILine tangentLine = EdgeHelper.TangentLine(nomEdge.ModelerEdge, pntOnEdge);
                // Rotating about a missing tangent, or about a tangent parallel to the legs,
                // cannot separate them, so no arc is returned.
                if (tangentLine == null || tangentLine.Direction.Equals(dir1))
                {
                    return null;
                }

                // The matrix rotates about the edge tangent by the angle argument 1. Applying it
                // to dir1 and its inverse to dir2 turns the two equal directions by the same
                // amount in opposite senses, so they end up symmetric about the original
                // direction.
                OblaLio.Geometry.Matrix matrix = OblaLio.Geometry.Matrix.CreateRotationAboutAxis(tangentLine, 1);
                dir1 = matrix * dir1;
                dir2 = matrix.Inverse * dir2;
            }

            // The picked point on the edge serves as the corner from which both legs start.
            return CreatePreviewArc(pntOnEdge, dir1, dir2, radius);
        }

        /// <summary>
        /// Create preview arc with proper pose and size
        /// </summary>
        /// <param name="origin">the corner point of the straight edges</param>
        /// <param name="axis1"></param>
        /// <param name="axis2"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static OblaLio.Geometry.Arc CreatePreviewArc(
            OblaLio.Geometry.Point3D origin, 
            OblaLio.Geometry.Direction axis1, 
            OblaLio.Geometry.Direction axis2,
            double radius)
        {
            // The arc is built from a corner, two unit legs and a radius. axis3 bisects the legs.
            // For axis1 (1,0,0), axis2 (0,1,0) and radius r, axis3 is (0.707,0.707,0), mag and
            // cosa are both 0.707 and length is 1.414r. The center is then (r,r,0), and the start
            // and end points are (r,0,0) and (0,r,0), each r from the center and on its leg. The
            // legs must be neither equal nor opposite.
            OblaLio.Geometry.Direction axis3 = (axis1 + axis2).Direction;

            // For unit legs the magnitude of cross(bisector, axis1) is the sine of half the angle
            // between the legs, and cosa is the cosine of that half angle.
            OblaLio.Geometry.Vector cross = OblaLio.Geometry.Vector.Cross(axis3, axis1);
            double mag = cross.Magnitude;
            double cosa = OblaLio.Geometry.Vector.Dot(axis1, axis3);

            // The center lies on the bisector at radius / sin(half angle), which puts it exactly
            // radius away from both legs. The legs get closer together as the distance grows: at
            // 60° between the legs, sin30 = 0.5 gives a distance of 2r.
            double length = radius / mag;
            //center
            OblaLio.Geometry.Point3D center = origin + axis3 * length;

            //start
            double param = length * cosa;
            // The tangent points lie length·cos(half angle) from the corner along each leg, where
            // the perpendicular from the center meets that leg. In the 90° example this is exactly
            // r.
            OblaLio.Geometry.Point3D startPoint = origin + axis1 * param;

            //end
            OblaLio.Geometry.Point3D endPoint = origin + axis2 * param;

            //normal
            OblaLio.Geometry.Direction normal = cross.Direction;

            // The arc plane normal is cross(bisector, axis1). In the 90° example that is
            // (0,0,-0.707), so the normal is -Z. The Arc constructor gets the center, both tangent
            // points and this normal.
            OblaLio.Geometry.Arc resultArc = new OblaLio.Geometry.Arc(center, startPoint, endPoint, normal);

            return resultArc;
        }

        /// <summary>
        /// Create preview arc with proper pose and size, ensure tangent with previous face
        /// </summary>
        /// <param name="origin">the corner point of the straight edges</param>
        /// <param name="axis1"></param>
        /// <param name="dist"></param>
        /// <param name="axis2"></param>
        /// <returns></returns>
        public static OblaLio.Geometry.Arc CreatePreviewArc(
            OblaLio.Geometry.Point3D origin,
            OblaLio.Geometry.Direction axis1,
            double dist,
            OblaLio.Geometry.Direction axis2)
        {
            // This overload fixes the tangent points instead of the radius: both lie dist from the
            // corner along their legs. The center sits on the bisector at dist / cos(half angle),
            // so the radius follows from the geometry. For 90° legs and dist 2, the center is
            // (2,2,0), the ends are (2,0,0) and (0,2,0), and the implied radius is 2.
            OblaLio.Geometry.Direction axis3 = (axis1 + axis2).Direction;

            // Only the direction of this cross product is used below, as the arc normal; its
            // magnitude plays no part in the size.
            OblaLio.Geometry.Vector cross = OblaLio.Geometry.Vector.Cross(axis3, axis1);
            double mag = cross.Magnitude;
            double cosa = OblaLio.Geometry.Vector.Dot(axis1, axis3);

            double length = dist / cosa;

            //center
            OblaLio.Geometry.Point3D center = origin + axis3 * length;

            //start
            OblaLio.Geometry.Point3D startPoint = origin + axis1 * dist;

            //end
            OblaLio.Geometry.Point3D endPoint = origin + axis2 * dist;

            //normal
            OblaLio.Geometry.Direction normal = cross.Direction;

            OblaLio.Geometry.Arc resultArc = new OblaLio.Geometry.Arc(center, startPoint, endPoint, normal);

            return resultArc;
        }

        /// <summary>
        /// Check whether the two input faces and preview arc can indicate all the end faces of a corner fillet
        /// </summary>
        /// <param name="face1"></param>
        /// <param name="face2"></param>
        /// <param name="previewArc"></param>
        /// <param name="checkDist"></param>
        /// <param name="cornerPnt"></param>
        /// <param name="convexEdge1"></param>
        /// <param name="convexEdge2"></param>
        /// <returns></returns>
        public static bool IsCaseOfOppositeConvexEdges(
            INominalFace face1,
            INominalFace face2,
            OblaLio.Geometry.Arc previewArc,
            double checkDist,
            out OblaLio.Geometry.Point3D cornerPnt,
            out INominalEdge convexEdge1,
            out INominalEdge convexEdge2)
        {
            // Every output is set first, so each early false leaves null edges and an undefined
            // corner point.
            convexEdge1 = null;
            convexEdge2 = null;
            cornerPnt = OblaLio.Geometry.Point3D.UnDefined;

            // Both bodies must be closed. The explicit casts to IBodyWithFacesInternal throw
            // InvalidCastException if a body does not implement it.
            if (!((OblaLio.Modeler.IBodyWithFacesInternal)face1.ModelerFace.Body).IsClosedBody || !((OblaLio.Modeler.IBodyWithFacesInternal)face2.ModelerFace.Body).IsClosedBody)
            {
                return false;
            }

            // Only planar faces qualify; a null plane from either face ends the check with false.
            OblaLio.Geometry.IPlane plane1 = ((OblaLio.Geometry.IHasSurface)face1.ModelerFace).GetSurface<OblaLio.Geometry.IPlane>();
            OblaLio.Geometry.IPlane plane2 = ((OblaLio.Geometry.IHasSurface)face2.ModelerFace).GetSurface<OblaLio.Geometry.IPlane>();

            if (plane1 == null || plane2 == null)
            {
                return false;
            }

            // Proportions 0 and 1 evaluate the arc at its start and end points. The start tangent
            // is reversed so that each line runs from its arc end away from the arc.
            Geometry.ICurveEvaluation arcEval1 = previewArc.EvalProportion(0);
            Geometry.ICurveEvaluation arcEval2 = previewArc.EvalProportion(1);

            OblaLio.Geometry.Direction dir1 = -arcEval1.Tangent;
            OblaLio.Geometry.Direction dir2 = arcEval2.Tangent;
            OblaLio.Geometry.ILine line1 = new OblaLio.Geometry.Line(arcEval1.Point, dir1);
            OblaLio.Geometry.ILine line2 = new OblaLio.Geometry.Line(arcEval2.Point, dir2);
            OblaLio.Geometry.Point3D p;
            OblaLio.Geometry.Point3D q;
            double dis;
            // The two lines are accepted only when TryGetShortestDistance reports Parallel and the
            // reported distance is at most 1e-06. p, the point on line1, then becomes the corner
            // point handed back.
            if (OblaLio.Geometry.Line.TryGetShortestDistance(line1, line2, out p, out q, out dis)
                != OblaLio.Geometry.GeometryComparison.Parallel)
            {
                return false;
            }
            if (dis > 1e-06)
            {
                return false;
            }
            cornerPnt = p;

            // The two plane normals are summed to get one outward direction. The arc's center,
            // seen from the corner, must point along that sum by at least LengthAccuracy, or the
            // configuration is rejected.
            OblaLio.Geometry.Vector faceNormalSum = OblaLio.Modeler.FaceGeometry.Normal(face1.ModelerFace) + OblaLio.Modeler.FaceGeometry.Normal(face2.ModelerFace);
            OblaLio.Geometry.Direction outwardDir = faceNormalSum.Direction;
            OblaLio.Geometry.Vector corner1 = previewArc.Origin - p;
            if (OblaLio.Geometry.Vector.Dot(corner1.Direction, outwardDir) < OblaLio.Geometry.Accuracy.LengthAccuracy)
            {
                return false;
            }

            //create two limit lines for checking edges
            OblaLio.Geometry.Point3D pointOnLine1 = p + dir1 * checkDist;
            OblaLio.Geometry.Point3D pointOnLine2 = p + dir2 * checkDist;
            OblaLio.Geometry.ILine limitLine1 = new OblaLio.Geometry.Line(pointOnLine1, -dir1);
            OblaLio.Geometry.ILine limitLine2 = new OblaLio.Geometry.Line(pointOnLine2, -dir2);

            // Trimming from parameter 0, the offset point, to the high end of the line's own
            // parameter range keeps only the part running back toward and past the corner.
            OblaLio.Geometry.ITrimmedCurve limitLineSeg1 = new OblaLio.Geometry.TrimmedCurve(limitLine1, new Geometry.Interval(0, limitLine1.Parameterization.Range.High));
            OblaLio.Geometry.ITrimmedCurve limitLineSeg2 = new OblaLio.Geometry.TrimmedCurve(limitLine2, new Geometry.Interval(0, limitLine2.Parameterization.Range.High));

            OblaLio.Modeler.IEdge interEdge1 = null;
            OblaLio.Modeler.IEdge interEdge2 = null;
            OblaLio.Geometry.ICurveCurveIntPoint interEdge1Pnt = null;
            OblaLio.Geometry.ICurveCurveIntPoint interEdge2Pnt = null;

            //try to find the 1st convex edge
            foreach (OblaLio.Modeler.IEdge iter1 in face1.ModelerFace.Edges)
            {
                ICollection<OblaLio.Geometry.ICurveCurveIntPoint> intPoints1 = OblaLio.Geometry.TrimHelper.IntersectCurves(iter1, limitLineSeg1);
                if (intPoints1.Count != 1)
                {
                    continue;
                }
                if (iter1.IsConcave)
                {
                    return false;
                }
                interEdge1 = iter1;
                interEdge1Pnt = CollectionHelper.GetFirstMember(intPoints1);
                break;
            }

            if (interEdge1 == null)
            {
                return false;
            }

            // The modeler edge is mapped back to its design edge through face1's parent form, so
            // the caller gets a nominal edge.
            convexEdge1 = face1.Parent.Form.GetDesignEdge(interEdge1);

            //if 1st convex edge is found, try to find the 2nd convex edge
            foreach (OblaLio.Modeler.IEdge iter2 in face2.ModelerFace.Edges)
            {
                ICollection<OblaLio.Geometry.ICurveCurveIntPoint> intPoints2 = OblaLio.Geometry.TrimHelper.IntersectCurves(iter2, limitLineSeg2);
                if (intPoints2.Count != 1)
                {
                    continue;
                }
                if (iter2.IsConcave)
                {
                    return false;
                }
                interEdge2 = iter2;
                interEdge2Pnt = CollectionHelper.GetFirstMember(intPoints2);
                break;
            }

            if (interEdge2 == null)
            {
                return false;
            }

            convexEdge2 = face2.Parent.Form.GetDesignEdge(interEdge2);

            //check whether the tangent directions of the found two edges should be roughly opposite

            OblaLio.Geometry.Direction dirOnEdge1;
            OblaLio.Geometry.Direction dirOnEdge2;

            // Bisector directions are taken at the points where the limit segments hit each edge.
            // The edges count as opposite only when the dot product of these directions is at most
            // -0.5, meaning they are 120° or more apart.
            EdgeHelper.BisectorDirection(interEdge1, interEdge1Pnt.Point, out dirOnEdge1);
            EdgeHelper.BisectorDirection(interEdge2, interEdge2Pnt.Point, out dirOnEdge2);

            if (OblaLio.Geometry.Vector.Dot(dirOnEdge1, dirOnEdge2) > -0.5)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create the corner blend body for the case of two convex edges on opposite planes
        /// </summary>
        /// <param name="oppositeEdge1"></param>
        /// <param name="oppositeEdge2"></param>
        /// <param name="cornerPnt"></param>
        /// <param name="previewArc"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static OblaLio.Modeler.ISolidBody CreateFFBlendCorner(
            INominalEdge oppositeEdge1,
            INominalEdge oppositeEdge2,
            OblaLio.Geometry.Point3D cornerPnt,
            OblaLio.Geometry.Arc previewArc,
            double radius)
        {
            // Stop faces are gathered for each convex edge. Any failure on either edge gives no
            // body.
            IList<INominalFace> stopFaces1 = null;
            IList<INominalFace> stopFaces2 = null;
            if (!GetStopFaces(oppositeEdge1, out stopFaces1))
            {
                return null;
            }
            if (!GetStopFaces(oppositeEdge2, out stopFaces2))
            {
                return null;
            }

            // Faces from the second edge are merged into the first list without duplicates. The
            // list returned by GetStopFaces is a List, so adding to it is allowed.
            foreach (INominalFace face in stopFaces2)
            {
                if (!stopFaces1.Contains(face))
                {
                    stopFaces1.Add(face);
                }
            }

            // The preview arc's start and end points give the two points on the faces. The private
            // overload rebuilds the profile arc from them with the given radius.
            return CreateFFBlendCorner(cornerPnt, previewArc.StartPoint, previewArc.EndPoint, radius, stopFaces1);
        }

        /// <summary>
        /// For each of the edge's two fins it walks the leading face's loop from the fin after the
        /// leading fin. It skips fins whose partner lies on the trailing face and takes the first
        /// other face met as a candidate stop face. It returns true only when at least one design
        /// face was collected, and the output list exists even when it returns false.
        /// </summary>
        private static bool GetStopFaces(INominalEdge filletEdge, out IList<INominalFace> stopFaces)
        {
            stopFaces = new List<INominalFace>();

            Modeler.IEdge edge = filletEdge.ModelerEdge;

            // The edge's body must be a closed solid; otherwise there is no reliable ring of
            // neighbors.
            if ((edge.Body as Modeler.ISolidBody == null) || !((Modeler.IBodyWithFacesInternal)(edge.Body as Modeler.ISolidBody)).IsClosedBody)
            {
                return false;
            }

            // Exactly two fins are required, one per side of the edge; the loop below indexes
            // fins[0] and fins[1] only.
            IList<Modeler.IFin> fins = new List<Modeler.IFin>(edge.Fins);
            if (fins.Count != 2)
            {
                return false;
            }

            for (int i = 0; i < 2; i++)
            {
                // On the first pass fins[0] leads and fins[1] trails; on the second pass (i+1)%2
                // swaps them, so both faces of the edge are walked.
                Modeler.IFin cond1 = fins[i];   //leading fin

                //get trailing fin
                Modeler.IFin cond2 = fins[(i + 1) % 2];

                //get the other face at the conjunction point connected with trailing face                        
                Modeler.IFin partner = cond1.Next;
                // Stays null only if the walk below never runs, which happens when cond1.Next is
                // cond1 itself.
                Modeler.IFace neightbor = null;
                // The loop moves past the trailing face and stops at the first other face found.
                while (partner != cond1)
                {
                    neightbor = FinHelper.GetPartner(partner).Face;
                    if (neightbor == cond2.Face)
                    {
                        partner = partner.Next;
                        continue;
                    }
                    else
                    {
                        //another face is found at the conjunction point
                        break;
                    }
                }

                // Coming back to the leading fin means every neighbor was the trailing face. In
                // that case, or when no neighbor was read, the whole search fails and no partial
                // list is used.
                if (partner == cond1 || neightbor == null)
                {
                    return false;
                }

                // A candidate that also touches the trailing face is dropped when it is nearly
                // parallel to either fillet side face at the start of its fin. |dot| > 0.9 means
                // the normals are within about 25.8° of parallel or antiparallel.
                if (neightbor.AdjacentFaces.Contains(cond2.Face))
                {
                    OblaLio.Geometry.Point3D edgePnt = FinHelper.Start(partner);
                    OblaLio.Geometry.Direction normal1 = FaceGeometry.Normal(neightbor, edgePnt);
                    OblaLio.Geometry.Direction normal2 = FaceGeometry.Normal(cond1.Face, edgePnt);
                    if (Math.Abs(Geometry.Vector.Dot(normal1, normal2)) > 0.9)
                    {
                        continue;
                    }
                    normal2 = FaceGeometry.Normal(cond2.Face, edgePnt);
                    if (Math.Abs(Geometry.Vector.Dot(normal1, normal2)) > 0.9)
                    {
                        continue;
                    }
                }

                // Accepted modeler faces are mapped to design faces through the fillet edge's
                // parent form and kept without duplicates.
                INominalFace outFace = filletEdge.Parent.Form.GetDesignFace(neightbor);

                if (!stopFaces.Contains(outFace))
                {
                    stopFaces.Add(outFace);
                }
            }

            return stopFaces.Count != 0;
        }

        /// <summary>
        /// The method extrudes a planar profile two-sided along the normal of the profile plane. It
        /// then cuts the result at the nearest stop face below and above the corner. The caller
        /// owns the returned body; the profile sheet is disposed when the using block ends.
        /// </summary>
        private static ISolidBody CreateFFBlendCorner(
            OblaLio.Geometry.Point3D corner,
            OblaLio.Geometry.Point3D pntOnFace1,
            OblaLio.Geometry.Point3D pntOnFace2,
            double radius,
            IList<INominalFace> stopFaces)
        {
            // delta sets the half-length of the extrusion path, from -100 to +100 along the plane
            // normal through the corner.
            double delta = 100.0;

            using (ISolidBody profileBody = CreateFFBlendCornerProfile(corner, pntOnFace1, pntOnFace2, radius))
            {

                if (profileBody == null)
                {
                    return null;
                }

                // Calculate crossing plane
                Geometry.IPlane crossingPlane = Geometry.Plane.Create(corner, pntOnFace1, pntOnFace2);
                // The path is a finite segment of the crossing plane's normal line through the
                // corner, from parameter -delta to +delta.
                Geometry.ITrimmedCurve product1 = new Geometry.TrimmedCurve(new Geometry.Line(corner, crossingPlane.Direction), new Geometry.Interval(-delta, delta));

                // Calculate minimum and maximum grown distance
                double minGrownDistance = -100.0;
                double maxGrownDistance = 100.0;
                // assign two Nominalfaces to stop body at the two faces which are closest to the Edge where the fillet will be applied.
                INominalFace minStopFace = null;
                INominalFace maxStopFace = null;
                Geometry.ILine crossingLine = new Geometry.Line(corner, crossingPlane.Direction);

                foreach (INominalFace face in stopFaces)
                {
                    // Only planar stop faces that the crossing line actually meets take part.
                    // Others are skipped without failing.
                    Geometry.IPlane surface = ((Geometry.IHasSurface)face.ModelerFace).GetSurface<Geometry.IPlane>();
                    Geometry.Point3D testPoint;

                    if (surface == null ||
                        !surface.TryGetPointInPlane(crossingLine, out testPoint))
                    {
                        continue;
                    }

                    // check for the closest planes to the desired direction and opposite direction
                    double projectParam = crossingLine.ProjectPoint(testPoint).Param;                    
                    // Negative parameters lie below the corner and keep the largest, that is the
                    // closest, value. Zero and positive ones lie above and keep the smallest.
                    // Planes hit at -30, -5, 12 and 40 choose the faces at -5 and 12.
                    if (projectParam < 0)
                    {
                        if (projectParam > minGrownDistance)
                        {
                            minGrownDistance = projectParam;
                            minStopFace = face;
                        }
                    }
                    else
                    {
                        if (projectParam < maxGrownDistance)
                        {
                            maxGrownDistance = projectParam;
                            maxStopFace = face;
                        }
                    }                                                            
                }
             
                // A stop face is needed on both sides, or the extrusion could not be cut back and
                // no body is returned.
                if (minStopFace == null || maxStopFace == null)
                {
                    return null;
                }

                // Grow the body in two opposite directions and broader stop range to ensure existing material boundary will not be modified
                ISolidBody tempBody = DefaultModeler.Modeler.CreateModel().ExtrudeSketch(
                    CollectionHelper.Create<Geometry.ITrimmedCurve>(product1),
                    profileBody,
                    null,
                    true,   // isPositive
                    1E-8,   // offset should as close as possible to 0
                    true,   // isTwoSided                                                        
                    null);  // keyPoints

                // From here tempBody is owned by this method. Every exit path either returns it or
                // disposes it.
                if (tempBody == null)
                {
                    return null;
                }

                // below the corner, stop grow at the closest face to the body
                try
                {
                       // ChopCornerBody may return the same body or a new piece that contains the
                       // corner. A new piece replaces tempBody and the old body is disposed; null
                       // means failure and tempBody is disposed.
                       ISolidBody minBody = ChopCornerBody(tempBody, minStopFace.ModelerFace, corner);
                       if (minBody == null)
                       {
                           tempBody.Dispose();
                           return null;
                       }
                       else if (minBody != tempBody)
                       {
                           tempBody.Dispose();
                           tempBody = minBody;
                       }
                }
                catch (Exception ex)
                {
                    // Disposing before rethrowing keeps a failed chop from leaving the extruded
                    // body alive.
                    tempBody.Dispose();
                    throw ex;
                }

                // above the corner, stop grow at the closest face to the body
                try {
                    // The second chop repeats the same ownership hand-over for the stop face above
                    // the corner.
                    ISolidBody maxBody = ChopCornerBody(tempBody, maxStopFace.ModelerFace, corner);
                    if (maxBody == null)
                    {
                        tempBody.Dispose();
                        return null;
                    }
                    else if (maxBody != tempBody)
                    {
                        tempBody.Dispose();
                        tempBody = maxBody;
                    }
                }
                catch (Exception ex)
                {
                    tempBody.Dispose();
                    throw ex;
                }

                return tempBody;
            }
        }

        /// <summary>
        /// Create the planar profile for the potential corner blend body
        /// </summary>
        /// <param name="corner"></param>
        /// <param name="pntOnFace1"></param>
        /// <param name="pntOnFace2"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        private static ISolidBody CreateFFBlendCornerProfile(
            OblaLio.Geometry.Point3D corner,
            OblaLio.Geometry.Point3D pntOnFace1,
            OblaLio.Geometry.Point3D pntOnFace2,
            double radius)
        {
            // Directions from the corner to the two face points become the arc legs, so the arc is
            // rebuilt with the requested radius.
            OblaLio.Geometry.Arc arc = CreatePreviewArc(corner, (pntOnFace1 - corner).Direction, (pntOnFace2 - corner).Direction, radius);

            if (arc == null)
            {
                return null;
            }

            // The arc and the two segments from the corner to its ends form one closed loop
            // bounding the region between the corner and the arc.
            ICollection<OblaLio.Geometry.ITrimmedCurve> curves = new List<OblaLio.Geometry.ITrimmedCurve>();

            curves.Add(arc);
            curves.Add(new Geometry.LineSegment(corner, arc.StartPoint));
            curves.Add(new Geometry.LineSegment(corner, arc.EndPoint));

            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
            {
                return null;
            }

            // The loop is turned into a trimmed planar sheet on the arc's plane within the
            // modeler's fit tolerance. This sheet is the profile that gets extruded.
            return model.CreateTrimmedSheet(arc.Plane, curves, OblaLio.Geometry.Accuracy.FitTolerance);
        }

        /// <summary>
        /// Chop the blend body with stop face
        /// </summary>
        /// <param name="cornerBody"></param>
        /// <param name="plannarFace"></param>
        /// <param name="corner"></param>
        /// <returns></returns>
        private static Modeler.ISolidBody ChopCornerBody(
            Modeler.ISolidBody cornerBody,
            Modeler.IFace plannarFace,
            Geometry.Point3D corner)
        {
            // The corner body is cut with a sheet on the stop face's surface, splitting it into
            // pieces. The piece containing the corner is returned, and every other piece except
            // cornerBody is disposed.
            OblaLio.Modeler.BooleanOperation mo = OblaLio.Modeler.BooleanOperation.Cut;
            // SplitBody lets the cut divide the body; the disjoint setting is taken from
            // NominalBody for the Cut operation.
            OblaLio.Modeler.BooleanOptions options = new Modeler.BooleanOptions() { SplitBody = true, AllowDisjoint = NominalBody.GetAllowDisjoint(mo) };

            // The sheet is limited to a box reaching 100 along each axis on both sides of the
            // corner, which covers the ±100 extrusion range.
            Geometry.Vector move = new Geometry.Vector(100, 100, 100);
            Geometry.Box region = new Geometry.Box(corner + move, corner - move);

            OblaLio.Modeler.IModel model = OblaLio.Modeler.DefaultModeler.Modeler.CreateModel();
            if (model == null)
            {
                return null;
            }

            // The cutting sheet is temporary and is disposed after the Boolean, whatever the
            // outcome.
            using (Modeler.ISolidBody plane = model.CreateSheet(plannarFace.Surface, region))
            {
                if (plane == null)
                {
                    return null;
                }

                try
                {
                    // A false result from the Boolean gives null, and cornerBody is left for the
                    // caller to dispose.
                    if(!cornerBody.Boolean(plane, mo, options, null, null))
                    {
                        // return null if the operation is failed
                        return null;
                    }
                }
                catch(Exception ex)
                {
                    throw ex;
                }               
            }

            // The Set holds the separated pieces plus cornerBody itself, so cornerBody appears
            // once even if SeparateDisjoint also yields it.
            OblaLio.Collections.Set<Modeler.ISolidBody> bodies = new OblaLio.Collections.Set<Modeler.ISolidBody>(cornerBody.SeparateDisjoint(false));
            bodies.Add(cornerBody);

            Modeler.ISolidBody cornerResult = null;

            foreach (Modeler.ISolidBody iter in bodies)
            {
                // The first piece that contains the corner point is kept. If none does, null is
                // returned.
                if (iter.ContainsPoint(corner))
                {
                    cornerResult = iter;
                    break;
                }
            }

            foreach (Modeler.ISolidBody iter in bodies)
            {
                // cornerBody is never disposed here; the caller decides about it by comparing the
                // result with the body it passed in.
                if (iter != cornerBody &&
                    iter != cornerResult)
                {
                    iter.Dispose();
                }
            }

            return cornerResult;
        }

        /// <summary>
        /// If fillet constant
        /// </summary>
        /// <param name="nomFace">Requested face</param>
        /// <returns>True if the face is a fillet face, False other way</returns>
        public static bool IsConstantFillet(INominalFace nomFace)
        {
            // The All search flags go to IsFilletFace, and the face must also report a constant
            // radius. For a chamfer reached through the chamfer flag, constant means a symmetric
            // setback.
            bool constant = false;
            return Fillet3DHelper.IsFilletFace(nomFace, FilletSearchType.All, out constant) && constant;
        }

        /// <summary>
        /// Only a pair of edges is handled. Each must be live and open; a straight edge needs only
        /// cylinder faces and a curved edge needs only torus faces. Any edge that fails ends the
        /// method with the collection unchanged.
        /// </summary>
        public static void RemoveRedundantEdges(ICollection<OblaLio.Modeler.IEdge> filletEdges)
        {
            if (filletEdges == null || filletEdges.Count != 2)
            {
                return;
            }

            // The loop runs over a copy because filletEdges itself is changed in the second loop.
            List<Modeler.IEdge> edges = new List<Modeler.IEdge>(filletEdges);
            foreach (Modeler.IEdge edge in edges)
            {
                if (edge == null || edge.IsDeleted || edge.Start == edge.End)
                {
                    return;
                }

                if (edge.GetGeometry<Geometry.ILine>() != null)
                {
                    foreach (Modeler.IFace face in edge.Faces)
                    {
                        if (face.SurfaceType != Geometry.SurfaceType.Cylinder)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    foreach (Modeler.IFace face in edge.Faces)
                    {
                        if (face.SurfaceType != Geometry.SurfaceType.Torus)
                        {
                            return;
                        }
                    }
                }
            }

            // Tangent neighbors are counted at each end of the edge and compared with the total
            // edge count at that vertex.
            foreach (Modeler.IEdge edge in edges)
            {
                IList<Modeler.IEdge> adjacentTangentStartEdges = ConnectivityHelper.GetAdjacentTangentEdges(edge, edge.Start);
                IList<Modeler.IEdge> adjacentTangentEndEdges = ConnectivityHelper.GetAdjacentTangentEdges(edge, edge.End);

                int startTangentCount = adjacentTangentStartEdges.Count;
                int endTangentCount = adjacentTangentEndEdges.Count;

                int startCount = edge.Start != null ? edge.Start.Edges.Count : 0;
                int endCount = edge.End != null ? edge.End.Edges.Count : 0;

                Modeler.IEdge adjacentEdge = null;
                // One end must have at least two tangent edges, one fewer than all edges there.
                // The other end must have exactly one tangent edge plus at least one more. Start
                // with 4 edges (3 tangent) and end with 3 edges (1 tangent) picks the single
                // tangent neighbor at the end.
                if (startTangentCount >= 2 && startTangentCount == startCount - 1 && endTangentCount == 1 && endCount > endTangentCount)
                {
                    adjacentEdge = adjacentTangentEndEdges[0];
                }
                else if (endTangentCount >= 2 && endTangentCount == endCount - 1 && startTangentCount == 1 && startCount > startTangentCount)
                {
                    adjacentEdge = adjacentTangentStartEdges[0];
                }
                else
                {
                    continue;
                }

                // Only a sharp neighbor takes the edge's place: it is added once and the edge is
                // dropped. A smooth neighbor leaves the collection as it was.
                if (!adjacentEdge.IsSmooth)
                {
                    if (!filletEdges.Contains(adjacentEdge))
                    {
                        filletEdges.Add(adjacentEdge);
                    }
                    filletEdges.Remove(edge);
                }
            }

            return;
        }

        /// <summary>
        /// Check whether the nominal face is a volcano-like fillet, which it is a fillet short of on one or two concave cross edges, but not long enough to connect with each other
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        public static bool IsVolcanoLikeFillet(INominalFace nomFace, out INominalEdge craterEdge)
        {
            // The face must be a live fillet with a blend radius, two loops and two edges. Its
            // signed radius must not be positive. Exactly one convex sharp edge with a neighbor of
            // at most one adjacent face is the crater edge, and it may be at most half the total
            // edge length.
            craterEdge = null;

            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            Modeler.IFace face = nomFace.ModelerFace;
            Modeler.IFilletInfo filletInfo = Modeler.FilletFace.GetFilletInfo(face);
            if (filletInfo == null || !filletInfo.IsFillet || filletInfo.BlendRadius == null)
            {
                return false;
            }

            if (face.Loops.Count != 2 || face.Edges.Count != 2)
            {
                return false;
            }

            // Infinity stands until a radius is read. With a variable radius and no fillet points
            // it stays infinite, counts as positive and rejects the face.
            double radius = double.PositiveInfinity;

            if (filletInfo.BlendRadius.IsConstant)
            {
                radius = filletInfo.BlendRadius.SignedRadius;
            }
            else
            {
                if (filletInfo.BlendRadius.FilletPoints != null)
                {
                    // The first positive signed radius ends the scan. If none is positive the last
                    // point's radius is kept, and that non-positive value lets the check go on.
                    foreach (Modeler.IFilletPoint filletPoint in filletInfo.BlendRadius.FilletPoints)
                    {
                        radius = filletPoint.SignedRadius;
                        if (Geometry.Accuracy.LengthIsPositive(radius))
                        {
                            break;
                        }
                    }
                }
            }
            if (Geometry.Accuracy.LengthIsPositive(radius))
            {
                return false;
            }

            double totalLength = 0.0;
            double concaveLength = 0.0;

            // Each edge adds its length to the total. Convex, non-smooth edges with two faces
            // whose neighbor touches at most one face are crater candidates.
            foreach (INominalEdge edge in nomFace.Edges)
            {
                double length = edge.ModelerEdge.Length;
                totalLength += length;

                if (edge.Faces.Count == 2 &&
                    !edge.ModelerEdge.IsSmooth && 
                    !edge.ModelerEdge.IsConcave)
                {
                    Modeler.IFace adjacentFace = EdgeHelper.GetNeighborFace(edge.ModelerEdge, face);
                    if (adjacentFace != null && adjacentFace.AdjacentFaces.Count <= 1)
                    {
                        // A second crater candidate rejects the face and clears the output.
                        if (craterEdge != null)
                        {
                            craterEdge = null;
                            return false;
                        }
                        craterEdge = edge;
                        concaveLength = length;
                    }
                }
            }

            // Lengths 30 and 10 with the crater edge at 30 give 60 > 40, so it is rejected. With
            // the crater edge at 10 they give 20 ≤ 40, so it is kept.
            if (concaveLength + concaveLength > totalLength)
            {
                craterEdge = null;
            }

            return craterEdge != null;
        }

        /// <summary>
        /// It returns corner fillet faces outside the input set that touch exactly three faces, all
        /// of them in the set, and have a single loop. They are found from live non-corner fillets
        /// in the set, and the Set removes corners reached twice. Null input gives an empty set.
        /// </summary>
        public static ICollection<INominalFace> GetSurroundedCorners(ICollection<INominalFace> fillets)
        {
            Set<INominalFace> surroundedCorner = new Set<INominalFace>();
            if (fillets != null)
            {
                foreach (INominalFace face in fillets)
                {
                    if (face.IsDeleted)
                    {
                        continue;
                    }
                    if (Modeler.FilletFace.GetFilletInfo(face.ModelerFace).IsCorner)
                    {
                        continue;
                    }
                    foreach (INominalFace adj_face in face.AdjacentFaces)
                    {
                        if (fillets.Contains(adj_face) ||
                            adj_face.AdjacentFaces.Count != 3 ||
                            adj_face.ModelerFace.Loops.Count != 1 ||
                            !Modeler.FilletFace.GetFilletInfo(adj_face.ModelerFace).IsCorner)
                        {
                            continue;
                        }
                        bool neighborsAllFillet = true;
                        foreach (INominalFace neighbor in adj_face.AdjacentFaces)
                        {
                            if (!fillets.Contains(neighbor))
                            {
                                neighborsAllFillet = false;
                                break;
                            }
                        }
                        if (neighborsAllFillet)
                        {
                            surroundedCorner.Add(adj_face);
                        }
                    }
                }
            }
            return surroundedCorner;
        }

        /// <summary>
        /// Creates evenly spaced cross sections along the fillet, leaving the extremes out
        /// </summary>
        /// <param name="nomFace"></param>
        /// <param name="numSections"></param>
        /// <param name="crossSections"> Radii is signed </param>
        /// <returns></returns>
        public static bool TryCreateCrossSections(INominalFace nomFace, int numSections, out ICollection<KeyValuePair<Geometry.ITrimmedCurve, double>> crossSections)
        {
            // Section k of n lies at proportion k/(n+1), so n = 3 gives 0.25, 0.5 and 0.75 and
            // both ends are left out. Zero or negative n gives no section and false.
            crossSections = new List<KeyValuePair<Geometry.ITrimmedCurve, double>>();

            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            // Sections are cut on the master face and then moved into the occurrence's space with
            // TransformFromMaster. For a face that is not an occurrence the identity is used.
            INominalFaceOcc occFace = nomFace as INominalFaceOcc;
            Geometry.Matrix transFace = Geometry.Matrix.Identity;
            INominalFace master = nomFace;
            if (occFace != null)
            {
                transFace = occFace.TransformFromMaster;
                master = occFace.Master;
            }

            Modeler.FilletFace filletFace;
            if (!GetFilletFace(master, out filletFace))
            {
                return false;
            }

            for (int i = 1; i < numSections + 1; i++)
            {
                double t = (double)i / (numSections + 1.0);
                double radius;
                // A failed section is skipped; the result is true if at least one section was
                // made.
                if (TryCreateCrossSection(filletFace, transFace, t, out Geometry.ITrimmedCurve crossSection, out radius))
                {
                    crossSections.Add(new KeyValuePair<Geometry.ITrimmedCurve, double>(crossSection, radius));
                }
            }

            return crossSections.Count > 0;
        }

        /// <summary>
        /// The modeler cuts the section at the given proportion. The curve is transformed only when
        /// the matrix is not the identity, and the radius is returned as the modeler gives it.
        /// </summary>
        public static bool TryCreateCrossSection(Modeler.FilletFace filletFace, Geometry.Matrix transform, double proportion, out Geometry.ITrimmedCurve trCurve, out double radius)
        {

            if (Modeler.FilletFace.TryCreateCrossSection(filletFace, proportion, out trCurve, out radius))
            {
                if (!transform.IsIdentity)
                {
                    trCurve = Geometry.TrimmedCurve.Create(trCurve, transform);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Points sampled along the support edges are projected to UV. At each one the normal is
        /// compared with the normal at the nearer UV boundary across the fillet. Sections are
        /// placed at the seeds with the smallest and largest normal product when these are far
        /// enough apart; otherwise one section is made at the middle.
        /// </summary>
        public static bool TryCreateMinMaxCrossSections(INominalFace nomFace, out ICollection<KeyValuePair<Geometry.ITrimmedCurve, double>> crossSections)
        {
            crossSections = new List<KeyValuePair<Geometry.ITrimmedCurve, double>>();

            if (nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            INominalFaceOcc occFace = nomFace as INominalFaceOcc;
            Geometry.Matrix transFace = Geometry.Matrix.Identity;
            INominalFace master = nomFace;
            if (occFace != null)
            {
                transFace = occFace.TransformFromMaster;
                master = occFace.Master;
            }

            Modeler.FilletFace filletFace;
            if (!GetFilletFace(master, out filletFace))
            {
                return false;
            }

            Modeler.IFace face = filletFace.Face;
            ICollection<Modeler.IEdge> supportEdges;
            if (!GetSupportEdges(filletFace, out supportEdges))
            {
                return false;
            }

            bool isBreadthWise = filletFace.IsAlongU;
            Geometry.ISurface surface = ((Geometry.IHasSurface)face).Surface;

            List<Geometry.ParamUV> seedPoints = new List<Geometry.ParamUV>();
            int numDivisions = 3;

            foreach (Modeler.IEdge edge in supportEdges)
            {
                // The polyline accuracy is cast from the integer 3, so each support edge gives a
                // few sample points, each projected onto the face for its UV parameter.
                Geometry.Point3D[] points = ((Geometry.ITrimmedCurve)edge).GetPolyline((Geometry.PolylineAccuracy)numDivisions);
                int numPoints = points.Length;
                for (int i = 0; i < numPoints; i++)
                {
                    if (isBreadthWise)
                    {
                        seedPoints.Add(((Geometry.IHasSurface)face).ProjectPointToSurface(points[i]).Param);
                    }
                    else
                    {
                        seedPoints.Add(((Geometry.IHasSurface)face).ProjectPointToSurface(points[i]).Param);
                    }
                }
            }

            // Without sample points the min/max search is skipped and only the middle section is
            // tried.
            if (seedPoints.Count > 0) // we want to do nothing if there are no edges to find opposite points
            {
                Geometry.ParamUV minParam = new Geometry.ParamUV(0, 0);
                Geometry.ParamUV maxParam = new Geometry.ParamUV(0, 0);
                double minNormalProduct = double.MaxValue;
                double maxNormalProduct = Double.MinValue;
                Geometry.BoxUV boxUVFace = ((Geometry.ITrimmedSurface)face).BoxUV;

                foreach (Geometry.ParamUV param1 in seedPoints)
                {
                    Geometry.Direction normal1 = Modeler.FaceGeometry.Normal(face, param1);
                    double normalProduct;
                    // find normal product by checking n1 with two points, ie closest and furthest points away from the faces UVWise
                    if (isBreadthWise)
                    {
                        // Scaling the V interval by 0.5 about its middle puts its low end at the
                        // quarter point. For V in [0,4] a seed below V = 1 is compared with V = 0,
                        // and every other seed with V = 4.
                        Geometry.ParamUV param2 = param1.V < boxUVFace.IntervalV.ScaleAboutMidValue(0.5).Low ? new Geometry.ParamUV(param1.U, boxUVFace.IntervalV.Low) : new Geometry.ParamUV(param1.U, boxUVFace.IntervalV.High);
                        Geometry.Direction normal2 = Modeler.FaceGeometry.Normal(face, param2);
                        normalProduct = Geometry.Vector.Dot(normal1, normal2);
                    }
                    else
                    {
                        Geometry.ParamUV param2 = param1.U < boxUVFace.IntervalU.ScaleAboutMidValue(0.5).Low ? new Geometry.ParamUV(boxUVFace.IntervalU.Low, param1.V) : new Geometry.ParamUV(boxUVFace.IntervalU.High, param1.V);
                        Geometry.Direction normal2 = Modeler.FaceGeometry.Normal(face, param2);
                        normalProduct = Geometry.Vector.Dot(normal1, normal2);
                    }
                    // The smallest dot product marks where the normal turns most toward the
                    // boundary, and the largest where it turns least.
                    if (normalProduct < minNormalProduct)
                    {
                        minNormalProduct = normalProduct;
                        minParam = param1;
                    }
                    if (normalProduct > maxNormalProduct)
                    {
                        maxNormalProduct = normalProduct;
                        maxParam = param1;
                    }
                }

                Geometry.Point3D p0 = surface.Evaluate(minParam).Point;
                Geometry.Point3D p1 = surface.Evaluate(maxParam).Point;
                // if the min and max points are farther apart than the UI linear threshold, add min and max cross sections
                if ((p0 - p1).MagnitudeSquared > Geometry.UIAccuracy.LinearThreshold * Geometry.UIAccuracy.LinearThreshold)
                {
                    // The proportion runs along U for a breadth-wise fillet and along V otherwise.
                    // The section called min uses the seed with the largest normal product, and
                    // the one called max uses the seed with the smallest.
                    double minProportion = isBreadthWise ? boxUVFace.IntervalU.GetProportion(maxParam.U) : boxUVFace.IntervalV.GetProportion(maxParam.V);
                    double maxProportion = isBreadthWise ? boxUVFace.IntervalU.GetProportion(minParam.U) : boxUVFace.IntervalV.GetProportion(minParam.V);
                    Geometry.ITrimmedCurve minCrossSection;
                    double minRadius;
                    if (TryCreateCrossSection(filletFace, transFace, minProportion, out minCrossSection, out minRadius))
                    {
                        crossSections.Add(new KeyValuePair<Geometry.ITrimmedCurve, double>(minCrossSection, minRadius));
                    }
                    Geometry.ITrimmedCurve maxCrossSection;
                    double maxRadius;
                    if (TryCreateCrossSection(filletFace, transFace, maxProportion, out maxCrossSection, out maxRadius))
                    {
                        crossSections.Add(new KeyValuePair<Geometry.ITrimmedCurve, double>(maxCrossSection, maxRadius));
                    }

                    // Once the min/max branch is taken it returns here, so if both sections fail
                    // the result is false without trying the middle section.
                    return crossSections.Count > 0;
                }
            }

            Geometry.ITrimmedCurve midCrossSection;
            double midRadius;
            // The middle section at proportion 0.5 is the fallback.
            if (TryCreateCrossSection(filletFace, transFace, 0.5, out midCrossSection, out midRadius))
            {
                crossSections.Add(new KeyValuePair<Geometry.ITrimmedCurve, double>(midCrossSection, midRadius));
                return true;
            }
            return false;
        }

        public static bool IsCrossSectionEdge(INominalEdge nomEdge)
        {
            IList<INominalFace> faces;
            double radius;
            // Convenience overload that discards the qualifying faces and the radius.
            return IsCrossSectionEdge(nomEdge, out faces, out radius);
        }

        public static bool IsCrossSectionEdge(INominalEdge nomEdge, out IList<INominalFace> roundFaces, out double radius)
        {
            radius = 0;
            roundFaces = EmptyList<INominalFace>.Default;

            // Null and deleted edges, and subdivision edges while that incubator option is on, are
            // never cross-section edges.
            if (nomEdge == null ||
                nomEdge.IsDeleted ||
                (IncubatorOptions.SubdivisionSurfaces && nomEdge.ModelerEdge is Modeler.ISubDivEdge))
            {
                return false;
            }

            // Collect qualified faces
            IDictionary<INominalFace, double> foundFaces = new Dictionary<INominalFace, double>();
            // Every face of the edge is tested on its own, and each face that qualifies stores its
            // own radius. A face listed twice would make Dictionary.Add throw.
            foreach (INominalFace nomFace in nomEdge.Faces)
            {
                double faceRadius = 0;
                if (IsCrossSectionEdge(nomEdge, nomFace, out faceRadius))
                {
                    foundFaces.Add(nomFace, faceRadius);
                }
            }
            roundFaces = new List<INominalFace>(foundFaces.Keys);

            int num = foundFaces.Count;

            // Only one or two qualifying faces give a result. roundFaces still lists whatever was
            // found when the count is zero or more than two.
            if (num != 1 && num != 2)
            {
                return false;
            }

            if (num == 1)
            {
                radius = foundFaces[roundFaces[0]];
                return true;
            }
            
            double firstRadius = foundFaces[roundFaces[0]];
            double secondRadius = foundFaces[roundFaces[1]];
            radius = firstRadius;
            // Two radii within 0.05 are merged. Both constant or both variable gives their mean,
            // so 2.00 and 2.04 give 2.02. A mixed pair takes the constant face's radius, and radii
            // further apart keep the first face's radius.
            if (Geometry.Accuracy.WithinTolerance(firstRadius, secondRadius, 5.0E-02))
            {
                bool isFace1Constant = roundFaces[0].ModelerFace.FilletInfo.BlendRadius.IsConstant;
                bool isFace2Constant = roundFaces[1].ModelerFace.FilletInfo.BlendRadius.IsConstant;
                if ((isFace1Constant && isFace2Constant) || (!isFace1Constant && !isFace2Constant))
                {
                    radius = (firstRadius + secondRadius) * 0.5;
                }
                else if (isFace1Constant)
                {
                    radius = firstRadius;
                }
                else
                {
                    radius = secondRadius;
                }
            }

            return true;
        }

        private static bool IsCrossSectionEdge(INominalEdge nomEdge, INominalFace nomFace, out double faceRadius)
        {
            faceRadius = 0;

            if (nomEdge == null || nomEdge.IsDeleted || nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }

            // Both edge and face are mapped to their masters before topology is read, so
            // occurrences are judged by their master geometry.
            nomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);

            if (nomEdge.ModelerEdge is Modeler.ISubDivEdge)
            {
                return false;
            }
            Modeler.IFin fin = Modeler.EdgeHelper.GetFin(nomEdge.ModelerEdge, nomFace.ModelerFace);

            // The two angle limits go straight to FilletFace.IsFilletCrossFin, which decides
            // whether the edge's fin on this face crosses the fillet.
            const double maxInnerCornerAngle = 1.732;
            const double minSideCornerAngle = 0.364;
            if (!Modeler.FilletFace.IsFilletCrossFin(fin, maxInnerCornerAngle, minSideCornerAngle))
            {
                return false;
            }

            return GetLabeledRadiusOfCrossEdge(nomEdge, nomFace, out faceRadius);
        }

        /// <summary>
        /// A constant fillet gives the absolute value of its signed radius. A variable one uses
        /// stored attribute points if present, else the modeler's own fillet points. At least two
        /// points are needed, and the end point whose reference point is nearer the edge midpoint
        /// supplies the radius.
        /// </summary>
        private static bool GetLabeledRadiusOfCrossEdge(INominalEdge nomEdge, INominalFace nomFace, out double radius)
        {
            radius = 0;

            if (nomEdge == null || nomEdge.IsDeleted || nomFace == null || nomFace.IsDeleted)
            {
                return false;
            }
            nomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);

            Modeler.IFilletInfo info = Modeler.FilletFace.GetFilletInfo(nomFace.ModelerFace);
            // Corner fillets and non-fillets give no labeled radius.
            if (info == null || !info.IsFillet || info.IsCorner)
            {
                return false;
            }

            if (info.BlendRadius.IsConstant)
            {
                radius = Math.Abs(info.BlendRadius.SignedRadius);
                return true;
            }

            ICollection<Modeler.FilletPoint> filletPoints = null;
            bool hasVariableFilletPoints = GetFilletPoints(nomFace, out filletPoints);

            // A single stored attribute point is not enough: the flag stays true but the count
            // check below fails. The modeler's points count only when there are more than one.
            if (!hasVariableFilletPoints)
            {
                filletPoints = new List<Modeler.FilletPoint>(info.BlendRadius.FilletPoints.Filter<Modeler.FilletPoint>());

                hasVariableFilletPoints = filletPoints.Count > 1;                
            }

            if (hasVariableFilletPoints && filletPoints.Count >= 2)
            {
                // Pick the radius of the end fillet point closest to the midpoint of the edge
                List<Modeler.FilletPoint> orderedFilletPoints = new List<Modeler.FilletPoint>(filletPoints);
                // A sorted copy is used, so the stored collection keeps its order.
                orderedFilletPoints.Sort(
                    delegate(Modeler.FilletPoint pnt1, Modeler.FilletPoint pnt2)
                    {
                        return pnt1.Proportion.CompareTo(pnt2.Proportion);
                    });
                Geometry.Point3D trackMidPoint = nomEdge.ModelerEdge.MidPoint;
                double firstPointToTrackDist = Geometry.Point3D.GetDistanceOfTwoPoints(trackMidPoint, orderedFilletPoints[0].RefPoint);
                double lastPointToTrackDist = Geometry.Point3D.GetDistanceOfTwoPoints(trackMidPoint, orderedFilletPoints[orderedFilletPoints.Count - 1].RefPoint);
                // With points at proportion 0 (radius 2) and 1 (radius 5) and the edge midpoint 3
                // and 8 away from their reference points, the result is 2. On a tie the last point
                // wins.
                radius = (firstPointToTrackDist < lastPointToTrackDist) ? orderedFilletPoints[0].Radius : orderedFilletPoints[orderedFilletPoints.Count - 1].Radius;
                return true;
            }  
            
            return false;
        }

        /// <summary>
        /// Edges at the ends of the fillet are kept; edges whose UV midpoint lies in the middle
        /// half of the face's range along the fillet are skipped. With IsAlongU and U in [0,10], an
        /// edge whose U midpoint is 5 is skipped, while edges at 0 or 10 are kept.
        /// </summary>
        public static bool GetCrossEdges(Modeler.FilletFace filletFace, out ICollection<Modeler.IEdge> crossEdges)
        {
            crossEdges = new List<Modeler.IEdge>();

            if (filletFace == null)
            {
                return false;
            }

            Modeler.IFace face = filletFace.Face;
            Modeler.IFilletInfo info = face.FilletInfo;
            OblaLio.Geometry.BoxUV boxUVFace = info.BoxUV;

            foreach (Modeler.IEdge edge in face.Edges)
            {
                OblaLio.Geometry.BoxUV boxUV = Modeler.EdgeHelper.GetFin(edge, face).BoxUV;
                // && binds tighter than ||, so the test reads as the U check when the fillet is
                // along U, else the V check.
                if (info.IsAlongU && boxUVFace.IntervalU.ScaleAboutMidValue(0.5).Contains(boxUV.IntervalU[0.5]) ||
                    !info.IsAlongU && boxUVFace.IntervalV.ScaleAboutMidValue(0.5).Contains(boxUV.IntervalV[0.5]))
                {
                    continue;
                }
                crossEdges.Add(edge);
            }

            return crossEdges.Count > 0;
        }

        public static IVariableFilletInfo GetVariableFilletInfo(INominalFace nomFace)
        {
            // The public lookup never creates an attribute; only SetFilletPoints asks for
            // creation.
            return GetVariableFilletInfo(nomFace, false);
        }

        /// <summary>
        /// Attributes are stored on the master part, keyed by the master face. The first
        /// IVariableFilletInfo found is returned. With create set, a new one is made and attached
        /// when none exists; otherwise the result is null.
        /// </summary>
        private static IVariableFilletInfo GetVariableFilletInfo(INominalFace nomFace, bool create)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }

            INominalBody nomBody = nomFace.Parent;
            if (nomBody == null || nomBody.IsDeleted)
            {
                return null;
            }

            IPart part = Occurrence.GetMaster<IPart>(nomBody.Parent);
            if (part == null || part.IsDeleted)
            {
                return null;
            }

            // Other evaluation types stored under the same face are skipped.
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(Occurrence.GetMaster<INominalFace>(nomFace)))
            {
                IVariableFilletInfo varInfo = evaluation as IVariableFilletInfo;
                if (varInfo != null)
                {
                    return varInfo;
                }
            }
            if (create)
            {
                INominalFace masterFace = Occurrence.GetMaster<INominalFace>(nomFace);
                IVariableFilletInfo varInfo = VariableFilletInfo.Create(part, masterFace);
                part.FaceAttributes.Add(masterFace, varInfo);
                return varInfo;
            }
            return null;
        }

        /// <summary>
        /// The source attribute, read through its master, is copied onto the destination's master
        /// face in the destination's part. It is added next to any attribute already there, and
        /// lookups take whichever GetValues yields first.
        /// </summary>
        public static bool CopyVariableFilletInfo(INominalFace sourceFace, INominalFace destFace)
        {
            IVariableFilletInfo sourceVarInfo = GetVariableFilletInfo(sourceFace);
            if (sourceVarInfo == null)
            {
                return false;
            }

            INominalFace destMaster = Occurrence.GetMaster<INominalFace>(destFace);
            IVariableFilletInfo destVarInfo = VariableFilletInfo.Copy(sourceVarInfo, destMaster);
            destMaster.Parent.Parent.FaceAttributes.Add(destMaster, destVarInfo);
            return true;
        }

        /// <summary>
        /// A stored attribute is enough. Without one, a fillet whose modeler data is not constant
        /// also counts as variable.
        /// </summary>
        public static bool IsVariableFilletFace(INominalFace nomFace)
        {
            IVariableFilletInfo varInfo = GetVariableFilletInfo(nomFace, false);
            if (varInfo != null)
            {
                return true;
            }

            Modeler.FilletFace filletFace;
            if(GetFilletFace(nomFace, out filletFace) && !filletFace.IsConstant)
            {
                return true;  // infers a native variable fillet
            }

            return false;
        }

        /// <summary>
        /// The first non-zero signed radius becomes the reference, so leading zeros are ignored.
        /// Any later radius outside the 0.005 tolerance of it makes the set variable. Fewer than
        /// two points never count as variable.
        /// </summary>
        public static bool IsReallyVariable(ICollection<Modeler.FilletPoint> filletPoints)
        {
            if (filletPoints == null || filletPoints.Count < 2)
            {
                return false;
            }

            double radiusRef = 0.0;
            foreach (Modeler.FilletPoint fp in filletPoints)
            {
                if (radiusRef == 0.0)
                {
                    radiusRef = fp.SignedRadius;
                }
                if (!Geometry.Accuracy.WithinTolerance(radiusRef, fp.SignedRadius, 0.005))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Without a live attribute this returns false with an empty list and isLinearVarRad true.
        /// Otherwise both values come from the stored attribute.
        /// </summary>
        public static bool GetFilletPoints(INominalFace nomFace, out ICollection<Modeler.FilletPoint> filletPoints, out bool isLinearVarRad)
        {
            filletPoints = new List<Modeler.FilletPoint>();
            isLinearVarRad = true;
            IVariableFilletInfo varInfo = GetVariableFilletInfo(nomFace, false);
            if (varInfo == null || varInfo.IsDeleted)
            {
                return false;
            }

            filletPoints = varInfo.FilletPoints;
            isLinearVarRad = varInfo.IsLinearVarRad;

            return true;
        }

        public static bool GetFilletPoints(INominalFace nomFace, out ICollection<Modeler.FilletPoint> filletPoints)
        {
            filletPoints = new List<Modeler.FilletPoint>();
            IVariableFilletInfo varInfo = GetVariableFilletInfo(nomFace, false);
            if (varInfo == null || varInfo.IsDeleted)
            {
                return false;
            }

            filletPoints = varInfo.FilletPoints;
            return true;
        }

        /// <summary>
        /// The attribute is created on demand, so false means only that the face, its body or its
        /// part could not be reached. Both the points and the linear flag are overwritten.
        /// </summary>
        public static bool SetFilletPoints(INominalFace nomFace, ICollection<Modeler.FilletPoint> filletPoints, bool isLinearVarRad = true)
        {
            IVariableFilletInfo varInfo = GetVariableFilletInfo(nomFace, true);
            if (varInfo != null)
            {
                varInfo.FilletPoints = filletPoints;
                varInfo.IsLinearVarRad = isLinearVarRad;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The face is used as the key as given, without mapping to its master, so it must match
        /// the face the attribute was stored under. Only the first attribute found is removed and
        /// then deleted if still live.
        /// </summary>
        public static bool RemoveVariableFilletInfo(IPart part, INominalFace nomFace)
        {
            if (part == null || part.IsDeleted || nomFace == null)
            {
                return false;
            }
            IVariableFilletInfo varInfo = null;
            foreach (IEvaluation evaluation in part.FaceAttributes.GetValues(nomFace))
            {
                varInfo = evaluation as IVariableFilletInfo;
                if (varInfo != null)
                {
                    break;
                }
            }
            if (varInfo != null)
            {
                part.FaceAttributes.Remove(nomFace, varInfo);
                if (!varInfo.IsDeleted)
                {
                    varInfo.Delete();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only fillet faces qualify. The fillet track is preferred: the point is projected onto
        /// it, and its parameter is turned into a proportion of the track interval, so parameter 5
        /// on [0,20] gives 0.25. Without a track the point is projected onto the surface and the U
        /// or V proportion of the face box is used.
        /// </summary>
        public static bool GetProportion(INominalFace nomFace, Geometry.Point3D pnt, out double proportion, out Geometry.Point3D adjustedpnt)
        {
            proportion = 0;
            adjustedpnt = pnt;
            Modeler.IFace modFace = nomFace.ModelerFace;
            OblaLio.Modeler.FilletFace filletFace = null;
            if (!Modeler.FilletFace.GetFilletFace(modFace, out filletFace) ||
                !filletFace.IsFillet)
            {
                return false;
            }

            Geometry.ITrimmedCurve track = GetFilletTrack(nomFace);
            if (track != null)
            {
                Geometry.ICurveEvaluation pntAlongTrack = track.ProjectPoint(pnt);
                proportion = track.Interval.GetProportion(pntAlongTrack.Param);
                adjustedpnt = pntAlongTrack.Point;
            }
            else
            {
                Geometry.ISurfaceEvaluation pntAlongSurface = modFace.ProjectPointToSurface(pnt);
                Geometry.BoxUV bbFace = modFace.BoxUV;

                if (filletFace.IsAlongU)
                {
                    proportion = bbFace.IntervalU.GetProportion(pntAlongSurface.Param.U);
                }
                else
                {
                    proportion = bbFace.IntervalV.GetProportion(pntAlongSurface.Param.V);
                }
                adjustedpnt = pntAlongSurface.Point;
            }
            return true;
        }

        public static bool IsNativeSlopeInTheVarRadiusObject(INominalFace variableRoundFace)
        {
            // Faces without a variable-fillet attribute give false at once.
            INominalFace nomVarRoundFace = Fillet3DHelper.GetVariableFilletInfo(variableRoundFace) != null ? variableRoundFace : null;
            if (nomVarRoundFace == null)
            {
                return false;
            }
            INominalFace nomFace = Occurrence.GetMaster<INominalFace>(variableRoundFace);

            Geometry.SurfaceType surfType = nomVarRoundFace.ModelerFace.SurfaceType;
            // Cone, cylinder and torus round faces count as native slopes without checking their
            // edges.
            if (surfType == Geometry.SurfaceType.Cone ||
                surfType == Geometry.SurfaceType.Cylinder ||
                surfType == Geometry.SurfaceType.Torus)
            {
                return true;
            }

            bool foundNonRoundSideFace = false;
            // Side edges are the smooth, non-seam edges of the master face whose neighbor is not a
            // fillet face and whose fin passes IsFilletSideFin with the 0.176 limit. Each must
            // simplify to a straight segment, and at least one must exist for the result to be
            // true.
            foreach (INominalEdge cutEdge in nomFace.Edges)
            {
                Modeler.IEdge modCut = cutEdge.ModelerEdge;
                if (modCut.IsSmooth &&
                    !modCut.IsSeam &&
                    !Modeler.FilletFace.IsFilletFace(EdgeHelper.GetNeighborFace(modCut, nomFace.ModelerFace)))
                {
                    Modeler.IFin fin = EdgeHelper.GetFin(modCut, nomFace.ModelerFace);
                    double ratio = 0;
                    if (Modeler.FilletFace.IsFilletSideFin(fin, 0.176, out ratio))
                    {
                        if (Geometry.CurveSimplifyHelper.SimplifyCurveToLineSegment(modCut) == null)
                        {
                            return false;
                        }
                        foundNonRoundSideFace = true;
                    }
                }
            }
            return foundNonRoundSideFace;
        }

        /// <summary>
        /// The iso-parameter curve is tried first; the split-face method is used only when it gives
        /// null.
        /// </summary>
        public static Geometry.ITrimmedCurve GetFilletTrack(INominalFace nomFace)
        {
            Geometry.ITrimmedCurve track1 = GetFilletTrackByIsoCurve(nomFace);
            if (track1 != null)
            {
                return track1;
            }
            return GetFilletTrackBySplitFace(nomFace);
        }

        internal static Geometry.ITrimmedCurve GetFilletTrackByIsoCurve(INominalFace nomFace)
        {
            Modeler.IFace face = nomFace.ModelerFace;
            OblaLio.Modeler.FilletFace filletFace;
            if (!OblaLio.Modeler.FilletFace.GetFilletFace(face, out filletFace) || filletFace == null)
            {
                return null;
            }
            // Corner fillets have no single running direction, so no iso track is made.
            if (filletFace.IsCorner)
            {
                return null;
            }
            Geometry.ISurface surface = face.Surface;
            bool swapDirection = false;
            // With the ACIS modeler, cone, cylinder, torus and sphere surfaces use the other
            // parameter direction for the grid curve.
            if (OblaLio.Modeler.DefaultModeler.IsAcis)
            {
                if (surface is Geometry.ICone || surface is Geometry.ICylinder || surface is Geometry.ITorus || surface is Geometry.ISphere)
                {
                    swapDirection = true;
                }
            }
            Geometry.UorV uorv;
            if (swapDirection)
            {
                uorv = (filletFace.IsAlongU ? Geometry.UorV.V : Geometry.UorV.U);
            }
            else
            {
                uorv = (filletFace.IsAlongU ? Geometry.UorV.U : Geometry.UorV.V);
            }
            IList<double> gridParams;
            Geometry.ITrimmedCurve trimmedCurve;
            
            // When the grid curve fails on a cylinder or cone, the track becomes a straight
            // segment. It joins the middles of the two ends of the face, snapped onto the nearest
            // edges of the master face.
            if (face.GetUVgridCurve(uorv, out gridParams, out trimmedCurve) != Geometry.SurfaceHelper.uvGridRes.Success || trimmedCurve == null)
            {
                if (((Geometry.IHasSurface)face).SurfaceType == Geometry.SurfaceType.Cylinder || ((Geometry.IHasSurface)face).SurfaceType == Geometry.SurfaceType.Cone)
                {
                    Geometry.Point3D startMid;
                    Geometry.Point3D endMid;
                    if (filletFace.IsAlongU)
                    {
                        startMid = ((Geometry.ITrimmedSurface)face).EvalProportion(0.0, 0.5).Point;
                        endMid = ((Geometry.ITrimmedSurface)face).EvalProportion(1.0, 0.5).Point;
                    }
                    else
                    {
                        startMid = ((Geometry.ITrimmedSurface)face).EvalProportion(0.5, 0.0).Point;
                        endMid = ((Geometry.ITrimmedSurface)face).EvalProportion(0.5, 1.0).Point;
                    }
                    AdjustEndPoints(Occurrence.GetMaster<INominalFace>(nomFace), ref startMid, ref endMid);
                    trimmedCurve = new Geometry.LineSegment(startMid, endMid);
                }
            }
            // The track is moved from master space into the occurrence through the part's
            // TransformFromMaster.
            Geometry.Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(nomFace.GetParent<IPart>());
            return Geometry.TrimmedCurve.Create(trimmedCurve, transformFromMaster);
        }

        internal static Geometry.ITrimmedCurve GetFilletTrackBySplitFace(INominalFace nomFace)
        {
            // The master face is copied into a temporary one-face body, disposed by the using
            // block, so splitting it leaves the design untouched.
            OblaLio.Modeler.IFace modelerFace = ((IDesignFace)Occurrence.GetMaster<INominalFace>(nomFace)).ModelerFace;
            IPart parent = nomFace.GetParent<IPart>();
            OblaLio.Modeler.ISolidBody solidBody =
                (((INominalBody)Occurrence.GetMaster<INominalBody>(nomFace.Parent)).Form.Body as Modeler.ISolidBodyInternal).CopyFaces(
                new OblaLio.Collections.Set<Modeler.IFace>(new Modeler.IFace[]
                {
                    modelerFace
                }), null);
            if (solidBody == null)
            {
                return null;
            }
            IList<Geometry.ITrimmedCurve> list = new List<Geometry.ITrimmedCurve>();
            using (solidBody)
            {
                Geometry.Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(parent);
                // The occurrence face midpoint is mapped back into master space with the inverse
                // transform, so the split happens at the matching place on the copy.
                Geometry.Point3D point = transformFromMaster.Inverse * OblaLio.Modeler.FaceGeometry.MidPoint(((IDesignFace)nomFace).ModelerFace);
                OblaLio.Modeler.FilletFace filletFace;
                if (!OblaLio.Modeler.FilletFace.GetFilletFace(modelerFace, out filletFace))
                {
                    return null;
                }
                OblaLio.Modeler.IFace face;
                if (CollectionHelper.TryGetSingleMember<OblaLio.Modeler.IFace>(solidBody.Faces, out face))
                {
                    Modeler.CreateTracker createTracker = new Modeler.CreateTracker(Modeler.TrackerOptions.DisablePropagateToEdges);
                    // The face is split through that point with !IsAlongU as the direction flag.
                    // The tracker collects the new edges, and only edges shared by two or more
                    // faces, that is the split line, become track candidates.
                    if (face.Split(point, !filletFace.IsAlongU, createTracker))
                    {
                        foreach (OblaLio.Modeler.IEdge edge in createTracker.CreatedEdges)
                        {
                            if (edge.Faces.Count >= 2)
                            {
                                Geometry.ITrimmedCurve item = Geometry.TrimmedCurve.Create(edge, transformFromMaster);
                                list.Add(item);
                            }
                        }
                    }
                }
            }
            if (list.Count > 0)
            {
                // The first qualifying split edge, in occurrence space, is returned.
                return list[0];
            }
            return null;
        }

        public static void GetEndPoints(INominalFace filletFace, Geometry.ITrimmedCurve track, out Geometry.Point3D startPoint, out Geometry.Point3D endPoint)
        {
            OblaLio.Modeler.ITopology a, b;
            // Overload that discards the edge or vertex each end point landed on.
            GetEndPoints(filletFace, track, out startPoint, out endPoint, out a, out b);
        }

        public static void GetEndPoints(INominalFace filletFace, Geometry.ITrimmedCurve track, out Geometry.Point3D startPoint, out Geometry.Point3D endPoint, out OblaLio.Modeler.ITopology startLand, out OblaLio.Modeler.ITopology endLand)
        {
            // The outputs start at the origin and null, and stay that way when the face is not a
            // fillet.
            startPoint = Geometry.Point3D.Origin;
            endPoint = Geometry.Point3D.Origin;
            startLand = null;
            endLand = null;

            OblaLio.Modeler.FilletFace face = null;
            if (!OblaLio.Modeler.FilletFace.GetFilletFace(filletFace.ModelerFace, out face))
            {
                return;
            }

            // For a periodic fillet the track's ends are used. Only faces with four edges and one
            // loop go on to snapping; other periodic faces keep the raw track ends.
            if (face.IsPeriodic)
            {
                if (track == null)
                {
                    return;
                }
                startPoint = track.StartPoint;
                endPoint = track.EndPoint;

                if (filletFace.ModelerFace.Edges.Count != 4 || filletFace.ModelerFace.Loops.Count != 1)
                {
                    return;
                }
            }
            else
            {
                // For a non-periodic fillet the ends are the middles of the face's two end
                // boundaries: proportion 0 and 1 along the fillet, 0.5 across.
                if (face.IsAlongU)
                {
                    startPoint = face.Face.EvalProportion(0.0, 0.5).Point;
                    endPoint = face.Face.EvalProportion(1.0, 0.5).Point;
                }
                else
                {
                    startPoint = face.Face.EvalProportion(0.5, 0.0).Point;
                    endPoint = face.Face.EvalProportion(0.5, 1.0).Point;
                }
            }

            AdjustEndPoints(filletFace, ref startPoint, ref endPoint, out startLand, out endLand);
        }

        public static void AdjustEndPoints(INominalFace nomFace, ref Geometry.Point3D startPoint, ref Geometry.Point3D endPoint)
        {
            OblaLio.Modeler.ITopology startLand, endLand;
            // Overload that discards the topology each end point landed on.
            AdjustEndPoints(nomFace, ref startPoint, ref endPoint, out startLand, out endLand);
        }

        /// <summary>
        /// For each end point, the edge whose midpoint is nearest is found; the earliest edge wins
        /// ties and both ends may pick the same edge. On three-edge faces the closer end snaps to
        /// its edge's midpoint and the other goes to the vertex opposite that edge. On other faces
        /// both project onto their nearest edge's curve.
        /// </summary>
        public static void AdjustEndPoints(INominalFace nomFace, ref Geometry.Point3D startPoint, ref Geometry.Point3D endPoint, out OblaLio.Modeler.ITopology startLand, out OblaLio.Modeler.ITopology endLand)
        {
            startLand = null;
            endLand = null;

            bool first = true;
            double minStart = 0;
            double minEnd = 0;
            Geometry.Point3D p1 = Geometry.Point3D.Origin;
            Geometry.Point3D p2 = Geometry.Point3D.Origin;
            OblaLio.Modeler.IEdge nearestStartEdge = null;
            OblaLio.Modeler.IEdge nearestEndEdge = null;

            foreach (INominalEdge nomCut in nomFace.Edges)
            {
                OblaLio.Modeler.IEdge modCut = nomCut.ModelerEdge;
                double testStart = Geometry.Point3D.GetDistanceOfTwoPoints(modCut.MidPoint, startPoint);
                double testEnd = Geometry.Point3D.GetDistanceOfTwoPoints(modCut.MidPoint, endPoint);
                if (first || testStart < minStart)
                {
                    minStart = testStart;
                    p1 = modCut.MidPoint;
                    nearestStartEdge = modCut;
                }
                if (first || testEnd < minEnd)
                {
                    minEnd = testEnd;
                    p2 = modCut.MidPoint;
                    nearestEndEdge = modCut;
                }
                first = false;
            }

            startLand = nearestStartEdge;
            endLand = nearestEndEdge;

            // On a face with no edges both nearest edges stay null, so both points end up at the
            // origin.
            if (nomFace.Edges.Count != 3)
            {
                if (nearestStartEdge != null && nearestEndEdge != null)
                {
                    p1 = nearestStartEdge.GetCurve<Geometry.ICurve>().ProjectPoint(startPoint).Point;
                    p2 = nearestEndEdge.GetCurve<Geometry.ICurve>().ProjectPoint(endPoint).Point;
                }
            }

            if (nomFace.Edges.Count == 3)
            {
                double d1 = Geometry.Point3D.GetDistanceOfTwoPoints(startPoint, p1);
                double d2 = Geometry.Point3D.GetDistanceOfTwoPoints(endPoint, p2);
                List<OblaLio.Modeler.IEdge> lis = new List<OblaLio.Modeler.IEdge>(nomFace.ModelerFace.Edges);
                // Start 0.1 from edge A's midpoint and end 0.4 from edge B's gives start = A's
                // midpoint. End then becomes the vertex where the other two edges meet, and that
                // vertex is reported as the end land.
                if (d1 < d2)
                {
                    startPoint = p1;
                    lis.Remove(nearestStartEdge);
                    IList<OblaLio.Modeler.IVertex> comVertex;
                    if (EdgeHelper.TryGetCommonVertices(lis[0], lis[1], out comVertex)
                        && comVertex.Count == 1)
                    {
                        endPoint = comVertex[0].Position;
                        endLand = comVertex[0];
                    }                    
                }
                else
                {
                    endPoint = p2;
                    lis.Remove(nearestEndEdge);
                    IList<OblaLio.Modeler.IVertex> comVertex;
                    if (EdgeHelper.TryGetCommonVertices(lis[0], lis[1], out comVertex)
                        && comVertex.Count == 1)
                    {
                        startPoint = comVertex[0].Position;
                        startLand = comVertex[0];
                    }
                }
            }
            else
            {
                startPoint = p1;
                endPoint = p2;
            }
        }

        /// <summary>
        /// Check whether the fillet face is a parent of its adjacent fillet faces
        /// </summary>
        /// <param name="face"></param>
        /// <returns></returns>
        public static FilletConnectorType IsConnector(INominalFace face, double signedRadius, out IDictionary<Modeler.IEdge, Modeler.IFace> brothers, out IDictionary<Modeler.IEdge, Modeler.IFace> parents)
        {
            brothers = new Dictionary<Modeler.IEdge, Modeler.IFace>();
            parents = new Dictionary<Modeler.IEdge, Modeler.IFace>();

            // Cylinder fillets are never connectors.
            if (face == null || face.IsDeleted || face.ModelerFace.SurfaceType == Geometry.SurfaceType.Cylinder)
            {
                return FilletConnectorType.None;
            }

            Modeler.FilletFace filletFace = null;
            if (!Modeler.FilletFace.GetFilletFace(face.ModelerFace, out filletFace) || !filletFace.IsFillet)
            {
                return FilletConnectorType.None;
            }

            foreach (INominalEdge edge in face.Edges)
            {
                // Only almost-smooth edges can link the face to a neighboring fillet.
                if (!Modeler.EdgeHelper.IsAlmostSmooth(edge.ModelerEdge, NominalBlends.AngularThreshold, 5))
                {
                    continue;
                }

                Modeler.IFace neighbor = face.ModelerFace.GetAdjacentFace(edge.ModelerEdge);
                Modeler.FilletFace brotherOrParent;
                // Neighbors that are not fillets, or whose radius exceeds ten times signedRadius,
                // are ignored. With signedRadius 2, neighbors above radius 20 are skipped.
                if (neighbor == null ||
                    !Modeler.FilletFace.GetFilletFace(neighbor, out brotherOrParent) ||
                    !brotherOrParent.IsFillet ||
                    brotherOrParent.Radius > 10 * signedRadius)
                {
                    continue;
                }

                // A neighbor that continues within tolerance across the edge is a brother.
                if (Modeler.FilletFace.WithinTolerance(filletFace.Face, brotherOrParent.Face, edge.ModelerEdge, false))
                {
                    brothers[edge.ModelerEdge] = neighbor;
                    continue;
                }

                Geometry.BoxUV check = Modeler.EdgeHelper.GetFin(edge.ModelerEdge, neighbor).BoxUV;
                Geometry.BoxUV stopCheck = neighbor.BoxUV;

                // Otherwise the neighbor is a parent when the shared fin spans more than a quarter
                // of the neighbor's UV range across its running direction.
                if (brotherOrParent.IsAlongV && check.IntervalU.Span > 0.25 * stopCheck.IntervalU.Span)
                {
                    parents[edge.ModelerEdge] = neighbor;
                    continue;
                }
                if (brotherOrParent.IsAlongU && check.IntervalV.Span > 0.25 * stopCheck.IntervalV.Span)
                {
                    parents[edge.ModelerEdge] = neighbor;
                }
            }

            OblaLio.Collections.Set<OblaLio.Modeler.IFace> brothersFaces = new OblaLio.Collections.Set<OblaLio.Modeler.IFace>(brothers.Values);
            OblaLio.Collections.Set<OblaLio.Modeler.IFace> parentsFaces = new OblaLio.Collections.Set<OblaLio.Modeler.IFace>(parents.Values);

            // Distinct brother and parent faces are counted, so two edges shared with one face
            // count once.
            int connectedEdgeCount = brothersFaces.Count + parentsFaces.Count;

            // Corner fillets are graded purely by the number of linked faces: 0 None, 1 Dead, 2
            // Dying, 3 or more Alive.
            if (filletFace.IsCorner)
            {
                if (connectedEdgeCount == 0)
                {
                    return FilletConnectorType.None;
                }

                if (connectedEdgeCount == 1)
                {
                    return FilletConnectorType.Dead;
                }

                if (connectedEdgeCount == 2)
                {
                    return FilletConnectorType.Dying;
                }
                else
                {
                    return FilletConnectorType.Alive;
                }
            }

            // A non-corner face with no parent is not a connector.
            if (parentsFaces.Count == 0)
            {
                return FilletConnectorType.None;
            }

            if (connectedEdgeCount == face.Edges.Count || connectedEdgeCount >= 3)
            {
                return FilletConnectorType.Alive;
            }

            // all adjacent edges are connected to parents
            if (brothersFaces.Count == 0)
            {
                return FilletConnectorType.Dead;
            }

            // This counts brother edges rather than faces: one brother edge gives Dying, more give
            // Alive.
            if (brothers.Count == 1)
            {
                return FilletConnectorType.Dying;
            }

            return FilletConnectorType.Alive;
        }

        public static void TransformVariableFilletInfo(INominalBody nomBody, Geometry.Matrix transform)
        {
            // Points are stored on the master body's faces, so the transform is applied there. An
            // identity transform leaves everything as it is.
            nomBody = Occurrence.GetMaster<INominalBody>(nomBody);
            if (nomBody == null || nomBody.IsDeleted || transform.IsIdentity)
            {
                return;
            }

            foreach (INominalFace face in nomBody.Faces)
            {
                ICollection<Modeler.FilletPoint> fps = null;
                if (GetFilletPoints(face, out fps))
                {
                    IList<Modeler.FilletPoint> transFps = new List<Modeler.FilletPoint>();
                    foreach (Modeler.FilletPoint fp in fps)
                    {
                        // Each point keeps its proportion and signed radius and gets a transformed
                        // reference point.
                        Geometry.Point3D refPoint = transform * fp.RefPoint;
                        transFps.Add(new Modeler.FilletPoint(refPoint, fp.Proportion, fp.SignedRadius));
                    }
                    // SetFilletPoints is called with its default, so IsLinearVarRad becomes true
                    // on every rewritten face.
                    SetFilletPoints(face, transFps);
                }
            }
        }

        public static bool IsFilletFace(this INominalFace nomFace, FilletSearchType seachType)
        {
            bool constant = false;
            // Extension form that discards the constant flag.
            return Fillet3DHelper.IsFilletFace(nomFace, seachType, out constant);
        }

        public static bool IsFilletFace(INominalFace nomFace, FilletSearchType seachType, out bool constant)
        {
            constant = false;

            if (nomFace == null)
            {
                return false;
            }
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);
            if (nomFace.IsDeleted)
            {
                return false;
            }

            Modeler.IFace modFace = nomFace.ModelerFace;
            // With the chamfer flag set, a chamfer counts at once, and constant reports whether
            // its setback is symmetric.
            bool isChamfer = Chamfer3DHelper.IsChamferFace(nomFace);
            if ((seachType & FilletSearchType.OnlyChamfer) != 0 && isChamfer)
            {
                constant = Chamfer3DHelper.GetChamferInfo(nomFace).IsSetbackSymmetric;
                return true;
            }

            // A plane face that is not a chamfer is never a fillet.
            if (modFace.SurfaceType == Geometry.SurfaceType.Plane && !isChamfer)
            {
                return false;
            }

            // A non-native cone reached here as a chamfer has its modeler fillet info overwritten
            // with NonFillet. This changes the face for later queries.
            if (modFace.SurfaceType == Geometry.SurfaceType.Cone &&
                !modFace.NativeFillet && isChamfer)//non native fillets, leave alone
            {
                modFace.FilletInfo = Modeler.FilletInfo.NonFillet;
            }

            Modeler.IFilletInfo filletInfo = Modeler.FilletFace.GetFilletInfo(modFace);

            // A fillet needs several fillet points or a radius larger than DoubleAccuracy in
            // magnitude; a zero-radius label alone does not count.
            bool isFillet = filletInfo.IsFillet && (filletInfo.BlendRadius.NumberOfFilletPoints > 1 ||
                Math.Abs(filletInfo.BlendRadius.SignedRadius) > Geometry.Accuracy.DoubleAccuracy);

            bool isFullRound = filletInfo.IsFullRound;

            if (isFillet || isFullRound)
            {
                constant = filletInfo.BlendRadius.IsConstant;
            }

            // Fillets match only with the fillet flag and full rounds only with the full-round
            // flag. constant is filled in either way.
            if (isFillet && (seachType & FilletSearchType.OnlyFillet) != 0)
            {
                return true;
            }

            return isFullRound && (seachType & FilletSearchType.OnlyFullRound) != 0;
        }

        public static bool IsFilletFace(this INominalFace nomFace)
        {
            // Extension form that searches for fillets only.
            return Fillet3DHelper.IsFilletFace(nomFace, FilletSearchType.OnlyFillet);
        }

        /// <summary>
        /// Any live, non-smooth edge with exactly two faces qualifies, whether convex or concave.
        /// </summary>
        public static bool IsFilletEdge(INominalEdge nomEdge)
        {
            if (nomEdge == null || nomEdge.IsDeleted)
            {
                return false;
            }

            if (nomEdge.Faces.Count != 2)
            {
                return false;
            }

            if (nomEdge.ModelerEdge.IsSmooth)
            {
                return false;
            }

            return true;
        }

        public static bool GetFilletFace(INominalFace nomFace, out Modeler.FilletFace filletFace)
        {
            filletFace = null;
            if (nomFace == null)
            {
                return false;
            }
            // Fillet data is read from the master face, so an occurrence gives its master's
            // FilletFace.
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);
            if (nomFace.IsDeleted)
            {
                return false;
            }
            return Modeler.FilletFace.GetFilletFace(nomFace.ModelerFace, out filletFace);
        }

        /// <summary>
        /// A constant fillet gives the absolute value of its radius. For a variable fillet the
        /// first non-zero point radius becomes the reference, and the radius is returned only if
        /// every point matches it within DoubleAccuracy. Radii 3, 3, 3 give 3; radii 3 and 4 leave
        /// 0 and return false.
        /// </summary>
        public static bool GetFilletRadius(INominalFace nomFace, out double radius)
        {
            radius = 0;
            if (nomFace == null)
            {
                return false;
            }
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);
            if (nomFace.IsDeleted)
            {
                return false;
            }
            Modeler.FilletFace filletFace;
            // The modeler's success flag is not checked; a null FilletFace alone decides failure.
            Modeler.FilletFace.GetFilletFace(nomFace.ModelerFace, out filletFace);
            if (filletFace == null)
            {
                return false;
            }

            if (filletFace.BlendRadius.IsConstant)
            {
                radius = Math.Abs(filletFace.BlendRadius.SignedRadius);
            }
            else
            {
                bool allSame = true;
                double rReference = 0.0;
                foreach (Modeler.IFilletPoint fp in filletFace.BlendRadius.FilletPoints)
                {
                    if (Math.Abs(rReference) < Geometry.Accuracy.DoubleAccuracy)
                    {
                        rReference = fp.Radius;
                    }
                    if (Math.Abs(rReference - fp.Radius) > Geometry.Accuracy.DoubleAccuracy)
                    {
                        allSame = false;
                    }
                }
                if (allSame)
                {
                    radius = rReference;
                }
            }

            return radius > 0;
        }

        public static bool DeleteFillets(
            ICollection<INominalFace> nomFaces, 
            IReusableLabelTracker tracker,
            out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges,
            Modeler.IModelerStatus status)
        {
            Dictionary<INominalFace, Pair<INominalFace, INominalFace>> notUsed;
            // Only plain fillets are removed; full-round support pairs are discarded.
            return DeleteFillets(nomFaces, tracker, FilletSearchType.OnlyFillet, out resultingEdges, out notUsed, status);
        }

        /// <summary>
        /// Delete both round and full rounds from input nominal faces/chains
        /// </summary>
        /// <param name="nomFaces"></param>
        /// <param name="tracker"></param>
        /// <param name="noChamfer"></param>
        /// <param name="resultingEdges"></param>
        /// <param name="centerToSupports"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static bool DeleteFillets(
            ICollection<INominalFace> nomFaces,
            IReusableLabelTracker tracker,
            FilletSearchType noChamfer,
            out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges,
            out Dictionary<INominalFace, Pair<INominalFace, INominalFace>> centerToSupports,
            Modeler.IModelerStatus status)
        {
            // The flags argument chooses which kinds are removed. Qualifying faces are grouped
            // into one fillet chain and one full-round chain, with the first matching face seeding
            // each chain.
            resultingEdges = new MultiValueDictionary<INominalEdge, INominalFace>();

            centerToSupports = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>();

            // empty list cannot create chain
            if (nomFaces.Count == 0)
            {
                // An empty input removes nothing and counts as success, while a non-empty input
                // with no qualifying face gives false.
                return true;
            }

            bool noFillet = (noChamfer & FilletSearchType.OnlyFillet) != 0;
            bool noFRound = (noChamfer & FilletSearchType.OnlyFullRound) != 0;
            NominalFilletChain filletChain = null;
            NominalFullRoundChain fRoundChain = null;

            foreach (INominalFace iter in nomFaces)
            {
                // A face that is both kinds goes to the fillet chain only.
                if (noFillet && Fillet3DHelper.IsFilletFace(iter, FilletSearchType.OnlyFillet))
                {
                    if (filletChain == null)
                    {
                        filletChain = new NominalFilletChain(null, iter);
                    }
                    else
                    {
                        filletChain.AddFace(iter);
                    }
                }
                else if (noFRound && Fillet3DHelper.IsFilletFace(iter, FilletSearchType.OnlyFullRound))
                {
                    if (fRoundChain == null)
                    {
                        fRoundChain = new NominalFullRoundChain(null, iter);
                    }
                    else
                    {
                        fRoundChain.AddFace(iter);
                    }
                }
            }

            if (filletChain == null && fRoundChain == null)
            {
                return false; // no valid chains
            }

            bool successFillet = true;
            bool successFRound = true;
            bool successBeyond = true;
            if (filletChain != null)
            {
                // Both chains are deleted even if the first fails, and the result is true only
                // when both succeed.
                successFillet = Fillet3DHelper.DeleteFillets(filletChain, tracker, out resultingEdges, status);
            }
            if(fRoundChain != null)
            {
                successFRound = Fillet3DHelper.DeleteFillets(fRoundChain, tracker, out centerToSupports, status);
            }
            return successFillet && successFRound && successBeyond;
        }

        public static bool DeleteFillets(NominalFilletChain chain, IReusableLabelTracker tracker, out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges, Modeler.IModelerStatus status)
        {
            resultingEdges = new MultiValueDictionary<INominalEdge, INominalFace>();

            if (chain == null)
            {
                return false;
            }

            // An already removed or empty chain counts as success with an empty result.
            if (chain.IsRemoved || chain.AllFaces.Count == 0)
            {
                return true;
            }

            if (chain.Delete(tracker, status))
            {
                // After a successful delete, each chain edge that maps to faces is recorded with
                // those faces.
                foreach (INominalEdge edge in chain.AllEdges)
                {
                    OblaLio.Collections.Set<INominalFace> faces;
                    if (chain.TryGetFaces(edge, out faces))
                    {
                        resultingEdges.AddRange(edge, faces);
                    }
                }

                return true;
            }

            return false;
        }

        public static bool DeleteFilletsFailSafe(NominalFilletChain chain, IReusableLabelTracker tracker, out MultiValueDictionary<INominalEdge, INominalFace> resultingEdges, Modeler.IModelerStatus status, out ICollection<IEvaluation> failSafeEntities)
        {
            resultingEdges = new MultiValueDictionary<INominalEdge, INominalFace>();
            failSafeEntities = new Collection<IEvaluation>();

            if (chain == null)
            {
                return false;
            }

            if (chain.IsRemoved || chain.AllFaces.Count == 0)
            {
                return true;
            }

            // The fail-safe flag is set only for this Delete call and cleared on both the success
            // and failure paths. Fail-safe entities are reported only on success; otherwise the
            // empty collection is kept.
            chain.DoFailSafe = true;
            if (chain.Delete(tracker, status))
            {
                foreach (INominalEdge edge in chain.AllEdges)
                {
                    OblaLio.Collections.Set<INominalFace> faces;
                    if (chain.TryGetFaces(edge, out faces))
                    {
                        resultingEdges.AddRange(edge, faces);
                    }
                }

                failSafeEntities = chain.FailSafeEntities;

                chain.DoFailSafe = false;
                return true;
            }

            chain.DoFailSafe = false;
            return false;
        }

        public static bool DeleteFillets(NominalFullRoundChain chain, IReusableLabelTracker tracker, out Dictionary<INominalFace, Pair<INominalFace, INominalFace>> centerToSupports, Modeler.IModelerStatus status)
        {
            centerToSupports = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>();

            if (chain == null)
            {
                return false;
            }

            if (chain.IsRemoved || chain.AllFaces.Count == 0)
            {
                return true;
            }

            // On success the chain's center-to-supports map is copied into a new dictionary, so
            // the result is separate from the chain.
            if (chain.Delete(tracker, status))
            {
                centerToSupports = new Dictionary<INominalFace, Pair<INominalFace, INominalFace>>(chain.CenterToSupports);
                return true;
            }

            return false;
        }

        public static IList<NominalFilletChain> RemoveAdjacentFillets(ICollection<INominalFace> nomFaces, FilletSearchHelper filter, IReusableLabelTracker tracker, IDictionary<INominalFace, BlendType> roundsToBeChanged = null)
        {
            List<NominalFilletChain> removeOrder = new List<NominalFilletChain>();
            // The generic helper may return other chain types; Filter keeps only
            // NominalFilletChain entries.
            removeOrder.AddRange(GenericFillet3DHelper.RemoveAdjacentFillets(nomFaces, filter, tracker, roundsToBeChanged, null).Filter<NominalFilletChain>());
            return removeOrder;
        }

        /// <summary>
        /// process given nominal faces into chains of connected faces
        /// bass on FilletSearchHelper provided can sort out different chain combination
        /// </summary>
        /// <param name="nomFaces"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static IList<NominalFilletChain> SortOutAdjacentFillets(ICollection<INominalFace> nomFaces, FilletSearchHelper filter)
        {
            List<NominalFilletChain> removeOrder = new List<NominalFilletChain>();
            // Only NominalFilletChain results from the tracer are kept.
            removeOrder.AddRange(NominalBlendsTracer.SortOutAdjacentFillets(nomFaces, filter, null).Filter<NominalFilletChain>());
            return removeOrder;
        }

        public static bool ReapplyFillets(ICollection<NominalFilletChain> removeOrder, INominalBody nomBody, IReusableLabelTracker tracker)
        {
            if (removeOrder == null)
            {
                // A null order reapplies nothing and returns false.
                return false;
            }

            return GenericFillet3DHelper.ReapplyFillets(removeOrder, nomBody, tracker);
        }

        public static Geometry.ISurface CreateFilletSurface(
            Geometry.ISurface leftSurface, 
            bool leftReversed, 
            Modeler.IEdge leftEdge, 
            Geometry.ISurface rightSurface,
            bool rightReversed, 
            Modeler.IEdge rightEdge, 
            double radius, 
            Geometry.Point3D start, 
            Geometry.Point3D end)
        {
            // With two surfaces the modeler builds the fillet directly. With one surface it is
            // paired with the other side's edge, and a local cylinder is built if the modeler
            // fails. With no surface the result is null.
            Geometry.ISurface surface = null;
            if (leftSurface != null && rightSurface != null)
            {
                surface = Modeler.DefaultModeler.Modeler.CreateFilletSurface(leftSurface, leftReversed, null, rightSurface, rightReversed, null, radius, start, end);

                // A cylinder result is also built with the sides swapped. The cylinder whose axis
                // is nearer the start point is kept.
                if (surface is Geometry.ICylinder)
                {
                    Geometry.ISurface surface1 = Modeler.DefaultModeler.Modeler.CreateFilletSurface(
                        rightSurface, rightReversed, null, leftSurface, leftReversed, null, radius, start, end);
                    if (surface1 is Geometry.ICylinder)
                    {
                        double d1 = start.GetDistanceToLine(((Geometry.IHasAxis)(surface as Geometry.ICylinder)).Axis);
                        double d2 = start.GetDistanceToLine(((Geometry.IHasAxis)(surface1 as Geometry.ICylinder)).Axis);
                        if (d2 < d1)
                        {
                            surface = surface1;
                        }
                    }
                }

                Geometry.IHasAxis resultValue = surface as Geometry.IHasAxis;
                Geometry.IPlane leftSurfaceValue = leftSurface as Geometry.IPlane;
                Geometry.IPlane rightSurfaceValue = rightSurface as Geometry.IPlane;
                
                if (leftSurfaceValue != null && rightSurfaceValue != null && resultValue != null)
                {
                    Geometry.ILine axis1 = resultValue.Axis;
                    Geometry.ILine axis2 = leftSurfaceValue.Intersect(rightSurfaceValue);
                    if (axis2 != null)
                    {
                        if (axis2.Direction.IsParallelTo(axis1.Direction))
                        {
                            // When both inputs are planes meeting in a line parallel to the axis,
                            // a translation by twice the offset from the axis to that line gives a
                            // mirror axis on the other side. With the axis 3 from the line, the
                            // mirror is 3 on the other side; a start point 1 from the mirror and 5
                            // from the axis moves the surface.
                            Geometry.Matrix mat = Geometry.Matrix.CreateTranslation((axis2.Origin - axis1.ProjectPoint(axis2.Origin).Point) * 2);
                            Geometry.ILine axis4 = axis1.CreateTransformedCopy(mat);
                            double d1 = start.GetDistanceToLine(axis1);
                            double d2 = start.GetDistanceToLine(axis4);
                            if (d2 < d1)
                            {
                                surface = surface.CreateTransformedCopy(mat);
                            }
                        }
                    }
                }
            }
            else if (leftSurface != null)
            {
                // The right side is given as an edge only. If the modeler fails, a cylinder is
                // built by hand when that edge is a straight line parallel to the left plane.
                surface = Modeler.DefaultModeler.Modeler.CreateFilletSurface(leftSurface, leftReversed, null, null, rightReversed, rightEdge, radius, start, end);
                if (surface == null)
                {
                    Geometry.ILine line1 = rightEdge.GetCurve<Geometry.ILine>();
                    Geometry.IPlane plane1 = leftSurface as Geometry.IPlane;
                    if (line1 == null || plane1 == null || !line1.Direction.IsPerpendicularTo(plane1.DirZ))
                    {
                        return null;
                    }
                    double h = Math.Abs(Geometry.Vector.Dot(line1.Origin - plane1.Origin, plane1.DirZ));
                    // h is the distance from the edge line to the plane. Beyond two radii no arc
                    // of this radius can reach both, so null is returned.
                    if (h > 2 * radius)
                    {
                        return null;
                    }
                    // For r = 2 and h = 1, acos(0.5) is 60°. The origin moves h - r = -1 along
                    // DirZ, then 2·sin60 ≈ 1.732 along dirX toward the start point. Because (h −
                    // r)² + r²·sin² = r², the origin ends up exactly r from the edge line.
                    double angle = Geometry.AngleHelper.Acos(1 - h / radius);
                    Geometry.Point3D origin = line1.Origin + (!leftReversed ? h - radius : radius - h) * plane1.DirZ;
                    Geometry.Direction dirX = Geometry.Direction.Cross(plane1.DirZ, line1.Direction);
                    if (Geometry.Vector.Dot(start - origin, dirX) > 0)
                    {
                        origin += radius * Math.Sin(angle) * dirX;
                    }
                    else
                    {
                        origin += -radius * Math.Sin(angle) * dirX;
                    }
                    surface = new Geometry.Cylinder(origin, dirX, plane1.DirZ, radius);
                }

            }
            else if (rightSurface != null)
            {
                // The left side is given as an edge only; the same construction is used with the
                // right plane and the left edge.
                surface = Modeler.DefaultModeler.Modeler.CreateFilletSurface(null, leftReversed, leftEdge, rightSurface, rightReversed, null, radius, start, end);
                if (surface == null)
                {
                    Geometry.ILine line1 = leftEdge.GetCurve<Geometry.ILine>();
                    Geometry.IPlane plane1 = rightSurface as Geometry.IPlane;
                    if (line1 == null || plane1 == null || !line1.Direction.IsPerpendicularTo(plane1.DirZ))
                    {
                        return null;
                    }
                    double h = Math.Abs(Geometry.Vector.Dot(line1.Origin - plane1.Origin, plane1.DirZ));
                    if (h > 2 * radius)
                    {
                        return null;
                    }
                    double angle = Geometry.AngleHelper.Acos(1 - h / radius);
                    Geometry.Point3D origin = line1.Origin + (!rightReversed ? h - radius : radius - h) * plane1.DirZ;
                    Geometry.Direction dirX = Geometry.Direction.Cross(plane1.DirZ, line1.Direction);
                    if (Geometry.Vector.Dot(start - origin, dirX) > 0)
                    {
                        origin += radius * Math.Sin(angle) * dirX;
                    }
                    else
                    {
                        origin += -radius * Math.Sin(angle) * dirX;
                    }
                    surface = new Geometry.Cylinder(origin, dirX, plane1.DirZ, radius);
                }
            }
            return surface;
        }

        /// <summary>
        /// Edges whose UV midpoint lies outside the middle half of the face's range are kept. When
        /// IsAlongV the U range is tested, otherwise the V range. With U in [0,10] and IsAlongV, an
        /// edge with U midpoint 5 is skipped and one at 0 is kept.
        /// </summary>
        public static bool GetSupportEdges(Modeler.FilletFace filletFace, out ICollection<Modeler.IEdge> supportEdges)
        {
            supportEdges = new List<Modeler.IEdge>();

            if (filletFace == null)
            {
                return false;
            }

            Modeler.IFace face = filletFace.Face;
            Modeler.IFilletInfo info = face.FilletInfo;
            OblaLio.Geometry.BoxUV boxUVFace = info.BoxUV;

            foreach (Modeler.IEdge edge in face.Edges)
            {
                OblaLio.Geometry.BoxUV boxUV = Modeler.EdgeHelper.GetFin(edge, face).BoxUV;
                if (info.IsAlongV && boxUVFace.IntervalU.ScaleAboutMidValue(0.5).Contains(boxUV.IntervalU[0.5]) ||
                    !info.IsAlongV && boxUVFace.IntervalV.ScaleAboutMidValue(0.5).Contains(boxUV.IntervalV[0.5]))
                {
                    continue;
                }
                supportEdges.Add(edge);
            }

            return supportEdges.Count > 0;
        }

        /// <summary>
        /// A smooth edge counts as imprinted when it has at least two distinct faces that lie on
        /// coincident geometry, so the edge only divides one surface. A transformed edge is judged
        /// by its master's faces.
        /// </summary>
        public static bool IsImprintedEdge(Modeler.IEdge edge)
        {
            if (!edge.IsSmooth)
            {
                return false;
            }

            OblaLio.Collections.Set<Modeler.IFace> faces = new OblaLio.Collections.Set<Modeler.IFace>((edge as TransformedEdge != null ? ((TransformedEdge)edge).Master : edge).Faces);
            if (faces.Count < 2)
            {
                return false;
            }

            Modeler.IFace firstFace = null;
            foreach (Modeler.IFace face in faces) // faces from an edge always share the same transform
            {
                if (firstFace == null)
                {
                    firstFace = face;
                }
                else if (!Geometry.GeometryComparisonHelper.CoincidentForms(firstFace, face))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the sharp edges whose adjacent faces are all fillet faces of the given set
        /// </summary>
        /// <param name="filletFaces"></param>
        /// <returns></returns>
        public static ICollection<INominalEdge> FindSharpEdges(ICollection<INominalFace> filletFaces)
        {
            //  - Detects sharp edges between two fillet faces only
            ICollection<INominalEdge> result = new List<INominalEdge>();
            foreach (INominalFace f in filletFaces)
            {
                foreach (INominalEdge e in f.Edges)
                {
                    if (!e.ModelerEdge.IsSmooth)
                    {
                        bool bAll = true;
                        foreach (INominalFace f2 in e.Faces)
                        {
                            if (!filletFaces.Contains(f2) || !Modeler.FilletFace.IsFilletFace(f2.ModelerFace))
                            {
                                bAll = false;
                                break;
                            }
                        }
                        if (bAll)
                        {
                            result.AddUnique(e);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The transition triangle model counts the adjacent fillets of the triangle;
        /// </summary>
        /// <param name="filletFaces"></param>
        /// <returns></returns>
        public static ICollection<INominalFace> FindTriangularTransitions(ICollection<INominalFace> filletFaces)
        {
            // Three-sided faces qualify when all three edges are smooth and more than one adjacent
            // face is a fillet.
            ICollection<INominalFace> result = new List<INominalFace>();
            foreach (INominalFace f in filletFaces)
            {
                if (f.Edges.Count == 3)
                {
                    bool bAll = true;
                    foreach (INominalEdge e in f.Edges)
                    {
                        if (!e.ModelerEdge.IsSmooth)
                        {
                            bAll = false;
                            break;
                        }
                    }
                    if (bAll)
                    {
                        int nFillets = 0;
                        foreach (INominalFace f2 in f.AdjacentFaces)
                        {
                            if (Modeler.FilletFace.IsFilletFace(f2.ModelerFace))
                            {
                                ++nFillets;
                            }
                        }
                        if (nFillets > 1)
                        {
                            result.Add(f);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Counts adjacent fillets of the quadrilateral transition patches
        /// </summary>
        /// <param name="filletFaces"></param>
        /// <returns></returns>
        public static ICollection<INominalFace> FindQuadrilateralTransitions(ICollection<INominalFace> filletFaces)
        {
            // Four-sided faces qualify when all four edges are smooth and exactly three adjacent
            // faces are fillets; four or two fillet neighbors do not match.
            ICollection<INominalFace> result = new List<INominalFace>();
            foreach (INominalFace f in filletFaces)
            {
                if (f.Edges.Count == 4)
                {
                    bool bAll = true;
                    foreach (INominalEdge e in f.Edges)
                    {
                        if (!e.ModelerEdge.IsSmooth)
                        {
                            bAll = false;
                            break;
                        }
                    }
                    if (bAll)
                    {
                        int nFillets = 0;
                        foreach (INominalFace f2 in f.AdjacentFaces)
                        {
                            if (Modeler.FilletFace.IsFilletFace(f2.ModelerFace))
                            {
                                ++nFillets;
                            }
                        }
                        if (nFillets == 3)
                        {
                            result.Add(f);
                        }
                    }
                }
            }
            return result;
        }
    }
}
