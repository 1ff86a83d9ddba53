/*
 * Finds edges of a body that can be removed because the faces on both sides lie on, or can be
 * fitted to, one analytic surface, and removes them. GetMergeableEdges groups adjacent planar,
 * conical/cylindrical and coincident faces into connected components, keeps the edges each group's
 * faces share, and adds edges whose two fins sit in one loop. RemoveMergeableEdges first asks the
 * modeler to delete the edges directly. If any are left, MergeAnalyticFaces puts the faces on a
 * common plane, cone or cylinder inside a transaction, and then SimplifyByUnhookAndStitch if that
 * fails. Angle and distance limits come from Accuracy.AngleAccuracy and
 * Options.Default.RepairTolerance.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using CollectionHelper = OblaLio.Collections.CollectionHelper;
namespace OblaLio
{
    public static class RemoveMergeableEdgesHelper

    {
        /// <summary>
        /// Returns null for fewer than two faces, when the least-squares fit fails or yields no
        /// plane, or when its deviation exceeds RepairTolerance; otherwise returns the fitted
        /// plane. The fitted UV box is not used.
        /// </summary>
        private static IPlane TryReplaceFacesWithCommonPlane(IList<IFace> faces)
        {
            if (faces.Count <= 1)
            {
                return null;
            }
            double deviation;
            BoxUV box;
            IPlane plane;
            if (!GeometryHelper.LeastSquarePlane(faces, out plane, out box, out deviation))
            {
                return null;
            }
            if (plane == null)
            {
                return null;
            }
            if (deviation > Options.Default.RepairTolerance)
            {
                return null;
            }
            return plane;
        }

        /// <summary>
        /// A cone is returned as soon as BestAverageCone succeeds with a non-null cone, with no
        /// deviation test. Only the cylinder fallback is checked against RepairTolerance, and null
        /// means neither fit was usable.
        /// </summary>
        private static ISurface TryReplaceFacesWithCommonCone(IList<IFace> faces)
        {
            if (faces.Count <= 1)
            {
                return null;
            }

            ICone cone;
            if (GeometryHelper.BestAverageCone(faces, out cone))
            {
                if (cone != null)
                {
                    return cone;
                }
            }

            double deviation;
            BoxUV box;
            ICylinder cylinder;
            if (!GeometryHelper.BestAverageCylinder(faces, out cylinder, out box, out deviation))
            {
                return null;
            }

            if (cylinder == null)
            {
                return null;
            }

            if (deviation > Options.Default.RepairTolerance)
            {
                return null;
            }
            return cylinder;
        }

        /// <summary>
        /// Returns the first face's surface only if every other face has a form coincident with it,
        /// so a single face returns its own surface. Callers must pass at least one face, because
        /// faces[0] is read unconditionally.
        /// </summary>
        private static ISurface GetCommonSurface(IList<IFace> faces)
        {
            for (int i = 1; i < faces.Count; i++)
            {
                if (!GeometryComparisonHelper.CoincidentForms(faces[0], faces[i]))
                {
                    return null;
                }
            }
            return faces[0].Surface;
        }

        /// <summary>
        /// Each returned collection is one batch for RemoveMergeableEdges: either the shared edges
        /// of one mergeable face group, or the edges that share one loop.
        /// </summary>
        public static ICollection<ICollection<INominalEdge>> GetMergeableEdges(INominalBody body)
        {
            // get mergeable faces
            HashSet<INominalFace> ungroupedFaces;
            // The ungrouped faces reported by GetMergeableFaceGroups are not used here; only the
            // groups are turned into their shared-edge lists.
            List<ICollection<INominalEdge>> result = new List<ICollection<INominalEdge>>(GetMergeableFaceGroups(body, out ungroupedFaces).Select(new Func<ICollection<INominalFace>, ICollection<INominalEdge>>(GetCommonEdges)));
            MultiValueDictionary<ILoop, INominalEdge> map = new MultiValueDictionary<ILoop, INominalEdge>();
            foreach (INominalEdge item in body.Edges)
            {
                // Fin, face and loop counts are read from the master edge, but the body's own edge
                // is stored, so the batches refer to this body's edges.
                INominalEdge master = item.GetMaster();
                // Both branches want edges with two fins. Under Parasolid the test is that the
                // edge touches a single face; otherwise it is that the edge lies in a single loop.
                // The first loop is the key.
                if (DefaultModeler.IsParasolid)
                {
                    if (master.ModelerEdge.Fins.Count == 2 && master.ModelerEdge.Faces.Count == 1)
                    {
                        map.Add(master.ModelerEdge.Loops.First(), item);
                    }
                }
                else if (master.ModelerEdge.Fins.Count == 2 && master.ModelerEdge.Loops.Count == 1)
                {
                    map.Add(master.ModelerEdge.Loops.First(), item);
                }
            }

            // Each loop adds one batch holding all qualifying edges found in it, after the
            // face-group batches.
            foreach (KeyValuePair<ILoop, ICollection<INominalEdge>> curve in map)
            {
                result.Add(curve.Value);
            }

            return result;
        }

        /// <summary>
        /// Returns true if the modeler removes every edge directly; otherwise it returns the result
        /// of merging the faces around the edges.
        /// </summary>
        public static bool RemoveMergeableEdges(INominalBody body, ICollection<INominalEdge> edges)
        {
            // Stays true, so the early return below reports full success only when no edge
            // survives the direct deletion.
            bool result = true;
            _ = DefaultModeler.IsParasolid;

            // delete proxies
            foreach(INominalEdge ined in edges)
            {
                IList<IGenericCurveProxy> list = ined.CurveProxies;
                if (list!= null)
                {
                    if (list.Any())
                    {
                        foreach (IGenericCurveProxy item in list)
                        {
                            item?.Delete();
                        }
                    }
                }
            }

            // remove edges
            BodyTracker tracker = new BodyTracker(body);
            // Set of modeler edges that still need removing; the tracker below records the ones
            // the modeler manages to delete.
            HashSet<IEdge> set = new HashSet<IEdge>(edges.Select((INominalEdge e) => e.ModelerEdge));
            body.Form.Body.DeleteMergeableEdges(set, tracker);

            // After this loop the set holds only the edges the modeler could not delete.
            foreach (IEdge deletedEdge in tracker.DeletedEdges)
            {
                set.Remove(deletedEdge);
            }

            if (set.Count == 0)
            {
                return result;
            }
            // The full edge collection is passed on, not just the survivors; MergeAnalyticFaces
            // skips edges that are no longer alive when it gathers faces.
            return MergeAnalyticFaces(preview: false, body, edges);
        }

        /// <summary>
        /// Counts how many of the given faces list each edge and keeps those counted more than
        /// once. For example, faces A with edges e1–e4 and B with edges e4–e7 give e4 a count of 2,
        /// so the result is [e4].
        /// </summary>
        private static ICollection<INominalEdge> GetCommonEdges(IEnumerable<INominalFace> faces)
        {
            Dictionary<INominalEdge, int> dictionary = new Dictionary<INominalEdge, int>();
            foreach (INominalFace face in faces)
            {
                foreach (INominalEdge edge in face.Edges)
                {
                    if (dictionary.TryGetValue(edge, out var value))
                    {
                        dictionary[edge] = value + 1;
                    }
                    else
                    {
                        dictionary[edge] = 1;
                    }
                }
            }

            List<INominalEdge> list = new List<INominalEdge>();
            foreach (KeyValuePair<INominalEdge, int> item in dictionary)
            {
                if (item.Value > 1)
                {
                    list.Add(item.Key);
                }
            }

            return list;
        }

        /// <summary>
        /// Ten times the base angular accuracy; it is used for every parallelism and half-angle
        /// comparison in the adjacency walkers.
        /// </summary>
        private static double AngleTolerance => 10.0 * Accuracy.AngleAccuracy;

        /// <summary>
        /// Distance limit for axis alignment; AxesWithinTolerance allows axes up to ten times this
        /// value apart.
        /// </summary>
        private static double DistanceTolerance => Options.Default.RepairTolerance;

        /// <summary>
        /// Sorts faces by surface type into planes, cones/cylinders and everything else, then
        /// groups each kind into connected components with its own adjacency rule. A single-face
        /// plane or cone/cylinder component is not dropped. It joins the ungrouped set, which is
        /// then grouped a third time by coincident surface form. Faces in a third-pass group of two
        /// or more are removed from ungrouped, so no face ends up in more than one returned group.
        /// </summary>
        private static IEnumerable<ICollection<INominalFace>> GetMergeableFaceGroups(INominalBody body, out HashSet<INominalFace> ungrouped)
        {
            List<ICollection<INominalFace>> list = new List<ICollection<INominalFace>>();
            HashSet<INominalFace> hashSet = new HashSet<INominalFace>();
            HashSet<INominalFace> set = new HashSet<INominalFace>();
            ungrouped = new HashSet<INominalFace>();
            foreach (INominalFace face in body.Faces)
            {
                switch (face.ModelerFace.SurfaceType)
                {
                    case SurfaceType.Plane:
                        hashSet.Add(face);
                        break;
                    case SurfaceType.Cylinder:
                    case SurfaceType.Cone:
                        set.Add(face);
                        break;
                    default:
                        ungrouped.Add(face);
                        break;
                }
            }

            // Planar faces join a component only through WalkAdjacentPlanes, so connected planes
            // with parallel normals form one group.
            foreach (HashSet<INominalFace> item in Walk.GroupItemsIntoConnectedComponents(hashSet, WalkAdjacentPlanes))
            {
                if (item.Count == 1)
                {
                    ungrouped.Add(item.First());
                }
                else
                {
                    list.Add(item);
                }
            }

            foreach (HashSet<INominalFace> item2 in Walk.GroupItemsIntoConnectedComponents(set, WalkAdjacentConesAndCylinders))
            {
                if (item2.Count == 1)
                {
                    ungrouped.Add(item2.First());
                }
                else
                {
                    list.Add(item2);
                }
            }

            // The leftover faces include other surface types and isolated planes, cones and
            // cylinders; here only faces with coincident forms are linked.
            foreach (HashSet<INominalFace> item3 in Walk.GroupItemsIntoConnectedComponents(ungrouped, WalkAdjacentCoincidentSurfaces))
            {
                // A lone face with no coincident neighbour stays in ungrouped and forms no group.
                if (item3.Count <= 1)
                {
                    continue;
                }
                foreach (INominalFace v in item3)
                {
                    ungrouped.Remove(v);
                }

                list.Add(item3);
            }

            return list;
        }

        /// <summary>
        /// Yields neighbours whose modeler surface is a plane with a normal parallel to this face's
        /// normal within AngleTolerance. Offsets between the planes are not compared here. When the
        /// faces do not share one surface, the deviation test in TryReplaceFacesWithCommonPlane
        /// catches planes that don't fit together.
        /// </summary>
        private static IEnumerable<INominalFace> WalkAdjacentPlanes(INominalFace face)
        {
            IPlane plane = face.GetGeometry<IPlane>();
            foreach (INominalFace adjacentFace in face.AdjacentFaces)
            {
                IPlane surface;
                // Neighbours that are not planes are skipped rather than ending the walk.
                if ((surface = adjacentFace.ModelerFace.GetSurface<IPlane>()) == null)
                {
                    continue;
                }

                if (plane.DirZ.IsParallelTo(surface.DirZ, AngleTolerance))
                {
                    yield return adjacentFace;
                }
            }
        }

        /// <summary>
        /// True when the two axes are parallel within AngleTolerance, their closest approach is at
        /// most ten times DistanceTolerance, and that gap is no larger than the distance from each
        /// closest axis point to its own surface. For example, with a RepairTolerance of 0.01 the
        /// squared limit is 100 × 0.0001 = 0.01, so axes 0.1 apart still pass the distance test.
        /// </summary>
        private static bool AxesWithinTolerance<TSurf1, TSurf2>(TSurf1 axis1, TSurf2 axis2) where TSurf1 : ISurface, IHasAxis where TSurf2 : ISurface, IHasAxis
        {
            if (!axis1.Axis.Direction.IsParallelTo(axis2.Axis.Direction, AngleTolerance))
            {
                return false;
            }

            _ = Accuracy.LinearResolution;
            Line.TryGetShortestDistance(axis1.Axis, axis2.Axis, out var point, out var point2, out var distSqr);
            _ = 100.0 * DistanceTolerance * DistanceTolerance;
            _ = double.MaxValue;
            if (distSqr > 100.0 * DistanceTolerance * DistanceTolerance)
            {
                return false;
            }

            // The closest point on the first axis is projected onto the first surface. If the
            // surface is nearer to that point than the axis gap, as happens near a cone apex, the
            // pair is rejected.
            if ((point - axis1.ProjectPoint(point).Point).MagnitudeSquared < distSqr)
            {
                return false;
            }

            if ((point2 - axis2.ProjectPoint(point2).Point).MagnitudeSquared < distSqr)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A cone face links to another cone when the half angles match or sum to about π, and the
        /// axes agree. If the axes point opposite ways, the cone's half angle must also be below
        /// AngleTolerance. A cone face links to a cylinder only when the cone is nearly flat-sided,
        /// meaning its half angle is below AngleTolerance. Radii are not compared in either case.
        /// </summary>
        private static IEnumerable<INominalFace> WalkAdjacentConesAndCylinders(INominalFace face)
        {
            ICone coneSurface = face.GetGeometry<ICone>();
            ICylinder cylinderSurface = face.GetGeometry<ICylinder>();
            if (coneSurface != null)
            {
                foreach (INominalFace adjacentFace in face.AdjacentFaces)
                {
                    ICone coneSurface2 = adjacentFace.GetGeometry<ICone>();
                    ICylinder cylinderSurface2;
                    if (coneSurface2 != null)
                    {
                        // The first clause holds when the half angles differ by less than
                        // AngleTolerance, or when their absolute values add up to π within it. The
                        // last clause lets opposite axis directions through only when this cone's
                        // half angle is below AngleTolerance.
                        if ((!(Math.Abs(coneSurface.HalfAngle - coneSurface2.HalfAngle) >= AngleTolerance) || !(Math.Abs(Math.Abs(coneSurface.HalfAngle) + Math.Abs(coneSurface2.HalfAngle) - Math.PI) >= AngleTolerance)) && AxesWithinTolerance(coneSurface, coneSurface2) && (!coneSurface.Axis.Direction.IsOppositeTo(coneSurface2.Axis.Direction, AngleTolerance) || !(coneSurface.HalfAngle >= AngleTolerance)))
                        {
                            yield return adjacentFace;
                        }
                    }
                    else if ((cylinderSurface2 = adjacentFace.GetGeometry<ICylinder>()) != null && Math.Abs(coneSurface.HalfAngle) < AngleTolerance && AxesWithinTolerance(coneSurface, cylinderSurface2))
                    {
                        yield return adjacentFace;
                    }
                }

                // A face that has cone geometry never reaches the cylinder branch.
                yield break;
            }

            // A cylinder face links to a nearly cylindrical cone or to any cylinder, as long as
            // the axes pass AxesWithinTolerance.
            if (cylinderSurface != null)
            {
                foreach (INominalFace adjacentFace2 in face.AdjacentFaces)
                {
                    ICone coneSurface3;
                    ICylinder cylinderSurface3;

                    if ((coneSurface3 = adjacentFace2.GetGeometry<ICone>()) != null)
                    {
                        if (Math.Abs(coneSurface3.HalfAngle) < AngleTolerance && AxesWithinTolerance(cylinderSurface, coneSurface3))
                        {
                            yield return adjacentFace2;
                        }
                    }
                    else if ((cylinderSurface3 = adjacentFace2.GetGeometry<ICylinder>()) != null && AxesWithinTolerance(cylinderSurface, cylinderSurface3))
                    {
                        yield return adjacentFace2;
                    }
                }
            }
        }

        /// <summary>
        /// Links neighbours whose modeler faces have coincident forms, whatever their surface type.
        /// </summary>
        private static IEnumerable<INominalFace> WalkAdjacentCoincidentSurfaces(INominalFace face)
        {
            return face.AdjacentFaces.Where((INominalFace adjacentFace) => GeometryComparisonHelper.CoincidentForms(face.ModelerFace, adjacentFace.ModelerFace));
        }

        /// <summary>
        /// Chooses one surface for all faces touching the live edges and, unless this is a preview,
        /// moves those faces onto it in a transaction. It then tries to delete vertices left with
        /// two edges. If the geometry replacement fails, it falls back to unhook-and-stitch. In
        /// preview mode it only reports whether a target surface was found.
        /// </summary>
        private static bool MergeAnalyticFaces(bool preview, INominalBody commonBody, ICollection<INominalEdge> edges)
        {
            bool succeeded = true;
            // Only edges still alive contribute their faces; the set drops faces shared by several
            // edges.
            HashSet<INominalFace> source = new HashSet<INominalFace>(from e in edges
                                                                     where e.IsAlive()
                                                                     from face in e.Faces
                                                                     select face);

            INominalBody master = commonBody.GetMaster();
            ICollection<INominalFace> masters = source.GetMasters();
            IList<IFace> masterFaces = new List<IFace>(masters.GetModelerFaces());
            // An existing surface shared by all master faces is preferred. Otherwise a fitted
            // plane is tried, then a cone or cylinder.
            ISurface surface = GetCommonSurface(masterFaces);
            ISurface targetSurface;

            if (surface == null)
            {
                IPlane geometry = TryReplaceFacesWithCommonPlane(masterFaces);
                targetSurface = (geometry) ?? TryReplaceFacesWithCommonCone(masterFaces);
            }
            else
            {
                targetSurface = surface;
            }

            ISurface newSurface;
            // Fails early when no surface could be found or fitted, and this value is the preview
            // result.
            succeeded = targetSurface != null;
            if (!preview && (newSurface = targetSurface) != null)
            {
                // Declared outside the transaction because vertex cleanup runs in separate
                // transactions after the geometry change commits.
                ICollection<IVertex> endVertices = new List<IVertex>();
                using (Transaction transaction = new Transaction())
                {
                    ICollection<IFaceGeometry> faceGeometries = new List<IFaceGeometry>();
                    ICollection<IEdgeGeometry> edgeGeometries = new List<IEdgeGeometry>();
                    ICollection<IVertexGeometry> vertexGeometries = new List<IVertexGeometry>();
                    ICollection<IEdge> smoothEdges = new List<IEdge>();
                    ICollection<IEdge> removedEdges = new List<IEdge>();
                    foreach (INominalEdge edge in edges)
                    {
                        if (!edge.IsDeleted)
                        {
                            IEdge modelerEdge = edge.ModelerEdge;
                            removedEdges.Add(modelerEdge);
                            // Edges without a start vertex add no vertices. Start and End are
                            // collected for cleanup after the merge.
                            if (modelerEdge.Start != null)
                            {
                                endVertices.AddUnique(modelerEdge.Start);
                                endVertices.AddUnique(modelerEdge.End);
                            }
                        }
                    }

                    // Each face is evaluated at its parametric midpoint (0.5, 0.5) and that point
                    // is projected onto the new surface to choose the face's sense.
                    foreach (IFace modelerFace in masterFaces)
                    {
                        ISurfaceEvaluation proportion = modelerFace.EvalProportion(0.5, 0.5);
                        Point3D point = proportion.Point;
                        Direction normal = proportion.Normal;
                        ISurfaceEvaluation evalResult = newSurface.ProjectPoint(point);
                        // The < binds before ^, so the sense is (normals disagree) XOR (face
                        // already reversed). For example, a dot product of −0.9 on an unreversed
                        // face gives true; on a reversed face it gives false.
                        bool isReversed = Vector.Dot(normal, evalResult.Normal) < 0.0 ^ modelerFace.IsReversed;
                        FaceGeometry faceGeometry = new FaceGeometry(modelerFace, newSurface, isReversed);
                        faceGeometries.Add(faceGeometry);
                        // Smooth edges of these faces that are not being removed are collected
                        // once each. They are passed with their current curves and sense, and
                        // their vertices with their current positions.
                        foreach (IEdge faceEdge in modelerFace.Edges)
                        {
                            if (!removedEdges.Contains(faceEdge) && faceEdge.IsSmooth)
                            {
                                smoothEdges.AddUnique(faceEdge);
                            }
                        }
                    }

                    ICollection<IVertex> smoothEdgeVertices = new List<IVertex>();
                    foreach (IEdge smoothEdge in smoothEdges)
                    {
                        IEdgeGeometry edgeGeometry = new EdgeGeometry(smoothEdge, smoothEdge.Curve, smoothEdge.IsReversed, true);
                        edgeGeometries.Add(edgeGeometry);
                        smoothEdgeVertices.AddUnique(smoothEdge.Start);
                        smoothEdgeVertices.AddUnique(smoothEdge.End);
                    }

                    foreach (IVertex vertex in smoothEdgeVertices)
                    {
                        VertexGeometry vertexGeometry = new VertexGeometry(vertex, vertex.Position, true);
                        vertexGeometries.Add(vertexGeometry);
                    }

                    BodyTracker modelerTracker = new BodyTracker(master);
                    // Remote face-face intersection checks and self-intersection repair are
                    // switched off for this geometry replacement.
                    RepairOptions modelerOptions = new RepairOptions
                    {
                        CheckRemoteFaceFaceIntersections = false,
                        RepairSelfIntersections = false
                    };

                    // Replacement runs on the master body; without success the transaction is not
                    // committed.
                    succeeded = master.Form.Body.ReplaceFaceGeometry(faceGeometries, edgeGeometries, vertexGeometries, null, modelerOptions, modelerTracker);
                    if (succeeded)
                    {
                        transaction.Commit();
                    }
                }

                // Each former end vertex still alive with exactly two edges gets its own
                // transaction. That transaction commits only if the vertex was actually deleted,
                // so one failure leaves the other deletions intact.
                if (succeeded && endVertices.Count > 0)
                {
                    foreach (IVertex v in endVertices)
                    {
                        if (!v.IsDeleted && v.Edges.Count == 2)
                        {
                            using (Transaction vertexTransaction = new Transaction())
                            {
                                ICollection<IVertex> candidates = new List<IVertex>(1);
                                candidates.Add(v);
                                BodyTracker tracker = new BodyTracker(commonBody);
                                commonBody.Form.Body.DeleteMergeableVertices(candidates, tracker);

                                if (v.IsDeleted)
                                {
                                    vertexTransaction.Commit();
                                }
                            }
                        }
                    }
                }

                // newSurface is non-null in this block, so any failed replacement or commit leads
                // to the unhook-and-stitch attempt, and its result becomes the return value.
                if (!succeeded && newSurface != null)
                {
                    succeeded = SimplifyByUnhookAndStitch(masters, newSurface);
                }
            }

            return succeeded;
        }

        /// <summary>
        /// True only for two or more faces that are all cones or all cylinders and share one axis
        /// and surface with the first face. A non-analytic face makes the result false. Position
        /// and radius use a fixed tolerance of 1e-05, and angles use UIAccuracy.AngularThreshold.
        /// </summary>
        public static bool IsCoaxialGeometries(ICollection<INominalFace> nomFaces)
        {
            if (nomFaces.Count < 2)
            {
                return false;
            }
            
            bool allCones = true;
            bool allCylinders = true;
            foreach (INominalFace nomFace in nomFaces)
            {
                if (!nomFace.ModelerFace.IsAnalytic)
                {
                    allCones = false;
                    allCylinders = false;
                    break;
                }

                if (nomFace.ModelerFace.SurfaceType != SurfaceType.Cylinder)
                {
                    allCylinders = false;
                }

                if (nomFace.ModelerFace.SurfaceType != SurfaceType.Cone)
                {
                    allCones = false;
                }
            }

            if (!allCones && !allCylinders)
            {
                return false;
            }

            double positionTolerance = 1e-05;
            double radiusTolerance = 1e-05;
            double angleTolerance = UIAccuracy.AngularThreshold;
            if (allCones)
            {
                bool conesCoaxial = true;
                ICone cone = CollectionHelper.GetFirstMember(nomFaces).ModelerFace.GetGeometry<ICone>();
                ILine axis = cone.Axis;
                Direction direction = cone.Axis.Direction;
                double radius = cone.Radius;
                double halfAngle = cone.HalfAngle;
                // The first face is compared with itself as well. Any mismatch clears conesCoaxial
                // and stops the loop.
                foreach (INominalFace otherFace in nomFaces)
                {
                    ICone geometry = otherFace.ModelerFace.GetGeometry<ICone>();
                    ILine axis2 = geometry.Axis;
                    double radius2 = geometry.Radius;
                    Direction direction2 = geometry.Axis.Direction;
                    if (direction2.IsParallelTo(direction, angleTolerance))
                    {
                        if ((axis.ProjectPoint(axis2.Origin).Point - axis2.Origin).Magnitude < positionTolerance)
                        {
                            // The cone's radius at the other origin is extrapolated from the first
                            // cone, using the projection parameter as the axial offset. For
                            // example, radius 2, half angle π/4 (tan = 1) and parameter 3 give an
                            // expected radius of 5.
                            double expectedRadius = ((axis.Origin == axis2.Origin) ? radius : (radius + axis.ProjectPoint(axis2.Origin).Param * Math.Tan(halfAngle)));
                            if (Math.Abs(expectedRadius - radius2) < radiusTolerance)
                            {
                                // When the axes point opposite ways, the half angles must be
                                // negatives of each other, so their sum is near zero. Otherwise
                                // they must be equal.
                                if (Vector.Dot(direction, axis2.Direction) < 0.0)
                                {
                                    if (Math.Abs(halfAngle + geometry.HalfAngle) < angleTolerance)
                                    {
                                        continue;
                                    }
                                }
                                else if (Math.Abs(halfAngle - geometry.HalfAngle) < angleTolerance)
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    conesCoaxial = false;
                    break;
                }

                if (conesCoaxial)
                {
                    return true;
                }
            }

            if (allCylinders)
            {
                bool cylindersCoaxial = true;
                ICylinder cylinder = CollectionHelper.GetFirstMember(nomFaces).ModelerFace.GetGeometry<ICylinder>();
                ILine axis3 = cylinder.Axis;
                Direction direction3 = cylinder.Axis.Direction;
                double radius3 = cylinder.Radius;
                // A cylinder matches when its axis is parallel, its origin lies on the first axis
                // within 1e-05, and its radius equals the first radius within 1e-05.
                foreach (INominalFace otherFace in nomFaces)
                {
                    ICylinder geometry2 = otherFace.ModelerFace.GetGeometry<ICylinder>();
                    Point3D origin = geometry2.Axis.Origin;
                    if (geometry2.Axis.Direction.IsParallelTo(direction3, angleTolerance))
                    {
                        if ((axis3.ProjectPoint(origin).Point - origin).Magnitude < positionTolerance && Math.Abs(geometry2.Radius - radius3) < radiusTolerance)
                        {
                            continue;
                        }
                    }

                    cylindersCoaxial = false;
                    break;
                }

                if (cylindersCoaxial)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Detaches each face into its own single-face body and puts each piece on surf. It then
        /// fuses the pieces into the first one and fuses that result back into the original body,
        /// all in one transaction. The transaction commits only if every step succeeds and the
        /// final fuse leaves no separate bodies. The faces must all belong to one master body, and
        /// any failure returns false without committing.
        /// </summary>
        public static bool SimplifyByUnhookAndStitch(ICollection<INominalFace> nomFaces, ISurface surf)
        {
            Set<INominalBody> masterBodies = new Set<INominalBody>();
            foreach (INominalFace nomFace in nomFaces)
            {
                masterBodies.Add(nomFace.Parent.GetMaster());
            }

            // Faces from several master bodies, or an empty collection, are rejected before
            // anything is changed.
            if (masterBodies.Count != 1)
            {
                return false;
            }

            using (Transaction transaction = new Transaction())
            {
                INominalBody firstMember = CollectionHelper.GetFirstMember(masterBodies);
                IList<INominalBody> pieces = new List<INominalBody>();
                bool succeeded = true;
                bool keptSingleFaceBody = false;
                foreach (INominalFace nomFace in nomFaces)
                {
                    // The only face of a single-face body cannot be detached from it. That body is
                    // put first in the list and used directly, and keptSingleFaceBody later skips the final
                    // fuse back into it.
                    if (firstMember.Faces.Count == 1 && CollectionHelper.GetFirstMember(firstMember.Faces) == nomFace)
                    {
                        pieces.Insert(0, firstMember);
                        keptSingleFaceBody = true;
                        continue;
                    }

                    IFace modelerFace = nomFace.ModelerFace;
                    CopyTracker tracker = new CopyTracker(TrackerOptions.Labels);
                    // The face is copied into a new body under the same parent, and then deleted
                    // from the original; a failed deletion stops the whole operation.
                    ISolidBody solidBody = firstMember.Form.Body.CopyFaces(CollectionHelper.Create(modelerFace), tracker);
                    INominalBody nominalBody = NominalBody.Create(firstMember.Parent, solidBody);
                    using (ReusableLabelTracker tracker2 = new ReusableLabelTracker(true, firstMember))
                    {
                        succeeded = firstMember.Form.Body.DeleteFaces(CollectionHelper.Create(modelerFace), tracker2);
                    }

                    if (!succeeded)
                    {
                        break;
                    }

                    pieces.Add(nominalBody);
                }

                if (succeeded)
                {
                    foreach (INominalBody piece in pieces)
                    {
                        IFace pieceFace = CollectionHelper.GetFirstMember(piece.Faces).ModelerFace;
                        ICollection<IFaceGeometry> collection = new List<IFaceGeometry>();
                        // Each piece has only one face. Its sense on the new surface is taken from
                        // the face's midpoint.
                        FaceGeometry faceGeometry = new FaceGeometry(pieceFace, surf, FaceGeometry.MidPoint(pieceFace));
                        collection.Add(faceGeometry);
                        ModelerStatus status = new ModelerStatus(false);
                        using ReusableLabelTracker tracker3 = new ReusableLabelTracker(piece);
                        if (!piece.Form.Body.ReplaceFaceGeometry(collection, EmptyCollection<IEdgeGeometry>.Default, null, null, null, tracker3, status))
                        {
                            succeeded = false;
                            break;
                        }
                    }

                    if (succeeded)
                    {
                        // When a single-face body was kept, it sits at index 0 and becomes the
                        // fuse target. pieces has at least one entry here, so the tools array
                        // cannot have a negative length.
                        INominalBody fuseTarget = CollectionHelper.GetFirstMember(pieces);
                        INominalBody[] tools = new INominalBody[pieces.Count - 1];
                        int index = 0;
                        foreach (INominalBody piece in pieces)
                        {
                            if (index > 0)
                            {
                                tools[index - 1] = piece;
                            }

                            index++;
                        }

                        using (ReusableLabelTracker tracker4 = new ReusableLabelTracker(fuseTarget, tools))
                        {
                            foreach (INominalBody tool in tools)
                            {
                                ISolidBody body = tool.Form.Body;
                                succeeded = fuseTarget.Form.Body.Fuse(CollectionHelper.Create(body), false, false, true, tracker4);
                                if (!succeeded)
                                {
                                    break;
                                }
                            }

                            // Edges left between the fused pieces are offered for deletion, even
                            // when one of the fuses failed.
                            fuseTarget.Form.Body.DeleteMergeableEdges(fuseTarget.Form.Body.Edges, tracker4);
                        }

                        // When the original body's only face was kept, fuseTarget is that body, so
                        // the fuse back into it is skipped.
                        if (succeeded && !keptSingleFaceBody)
                        {
                            using ReusableLabelTracker tracker5 = new ReusableLabelTracker(true, firstMember, fuseTarget);
                            succeeded = firstMember.Form.Body.Fuse(CollectionHelper.Create(fuseTarget.Form.Body), false, false, true, tracker5);
                            if (succeeded)
                            {
                                // A final fuse that leaves separate bodies means the pieces did
                                // not reconnect into one body, and it counts as failure.
                                ICollection<INominalBody> separateBodies = tracker5.SeparateBodies();
                                if (separateBodies.Count > 0)
                                {
                                    succeeded = false;
                                }
                            }
                        }

                        if (succeeded)
                        {
                            transaction.Commit();

                            return true;
                        }
                    }
                }
            }

            // Reached on every failure path; the transaction is disposed without Commit.
            return false;
        }


    }
}
