/*
 * Static helpers that answer questions about mirror relationships. Each relationship is a child of
 * a part and pairs two nominal faces with a datum and a plane. Lookup methods scan a part's
 * IMirrorRelationship children for a given face, pair of faces or plane. The Find methods follow
 * those pairs recursively, and the caller's set or dictionary serves both as the output and as the
 * visited record that ends the walk. CheckMirrorFaces and CheckMirrorEdges test a candidate pair
 * against a plane, the GetMirrorPlanesFrom methods propose candidate planes, and many walks
 * resolve faces and parts to their masters before mapping results back into the caller's
 * occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Most methods reach the part that holds the relationships through nomFace.Parent.Parent, so
    /// each face is expected to sit under a body whose parent is that part. The only shared state
    /// is the cache in lastMirrorDatum.
    /// </summary>
    public static class MirrorRelationshipHelper
    {
        /// <summary>
        /// One-entry cache of the last (part, plane, datum) answer from
        /// DemandMirrorDatumByPartAndPlane. Being static, it is shared by all callers for the life
        /// of the process, and it is reused only while its datum is not deleted.
        /// </summary>
        private static Tuple<IPart, IPlane, IDatum> lastMirrorDatum;

        /// <summary>
        /// Returns the first relationship, in child order, that names nomFace on either side, or
        /// null when none does; IsDeleted is not checked. Unlike most methods here, the part is
        /// passed in rather than taken from nomFace.Parent.Parent.
        /// </summary>
        public static IMirrorRelationship GetMirrorRelationship(IPart part, INominalFace nomFace)
        {
            foreach (var relationship in part.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    return relationship;
                }
            }
            return null;
        }

        /// <summary>
        /// True when some relationship in the face's part pairs nomFace with nomFace2 directly.
        /// Only one hop is checked and deleted relationships are included. The part is reached by
        /// casting nomFace.Parent.Parent to IEvaluation.
        /// </summary>
        public static bool IsMirrorExist(INominalFace nomFace, INominalFace nomFace2)
        {
            foreach (IMirrorRelationship relationship in ((IEvaluation)nomFace.Parent.Parent).GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    if (relationship.GetOtherFace(nomFace) == nomFace2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Follows mirror chains transitively rather than one hop, because FindOtherMirrorFaces
        /// collects every face reachable through relationships that have a datum. A face's partner
        /// leads back to it, so any face with such a relationship counts as mirrored with itself.
        /// For example, AreFacesMirrored(F, F) is true once F is paired with G.
        /// </summary>
        public static bool AreFacesMirrored(INominalFace nomFace, INominalFace nomFace2)
        {
            Set<INominalFace> mirrorFaces = new Set<INominalFace>();
            FindOtherMirrorFaces(nomFace, mirrorFaces);

            return mirrorFaces.Contains(nomFace2);
        }

        /// <summary>
        /// Returns the first live relationship that names nomFace and whose plane coincides with
        /// plane. Two relationships on the same face are told apart only by their planes.
        /// </summary>
        public static IMirrorRelationship FindMirrorRelationshipByMirrorPlaneAndFace(IPlane plane, INominalFace nomFace)
        {
            foreach (IMirrorRelationship relationship in ((IEvaluation)nomFace.Parent.Parent).GetChildren<IMirrorRelationship>())
            {
                if (!relationship.IsDeleted)
                {
                    if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                    {
                        if (OblaLio.Geometry.Plane.Coincident(plane, relationship.Plane))
                        {
                            return relationship;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Decides whether every face of the body is accounted for by mirroring about plane. Faces
        /// covered by a live relationship with a coincident plane are struck off first, and each
        /// remaining face must then map onto itself. Example: with faces A, B and C, where A and B
        /// are paired about the plane and C is symmetric on its own, the result is true; if C were
        /// not symmetric it would be false.
        /// </summary>
        public static bool IsBodyAlreadyMirroredAboutPlane(INominalBody nomBody, IPlane plane)
        {
            if (nomBody == null || nomBody.IsDeleted)
            {
                return false;
            }

            // Relationships are read from the body's parent, the part, and gathered into fresh
            // sets; bodyFaces is consumed as faces are accounted for.
            Set<IMirrorRelationship> mirrorRelationships = new Set<IMirrorRelationship>(((IEvaluation)nomBody.Parent).GetChildren<IMirrorRelationship>());
            Set<INominalFace> bodyFaces = new Set<INominalFace>(nomBody.Faces);

            // An empty relationship list or a body without faces gives false, not true.
            if (nomBody == null || nomBody.IsDeleted || mirrorRelationships.Count == 0 || bodyFaces.Count == 0)
            {
                return false;
            }

            foreach (IMirrorRelationship mirrorRelationship in mirrorRelationships)
            {
                // A relationship counts only when it and both of its faces are alive; a pair with
                // one deleted face is ignored entirely.
                if (!mirrorRelationship.IsDeleted && mirrorRelationship.FirstFace != null && !mirrorRelationship.FirstFace.IsDeleted &&
                    mirrorRelationship.SecondFace != null && !mirrorRelationship.SecondFace.IsDeleted)
                {
                    // Only relationships touching this body's faces matter. A relationship whose
                    // other face belongs to a different body still strikes off the face that
                    // belongs here, because only faces present in the set are removed.
                    if (bodyFaces.Contains(mirrorRelationship.FirstFace) || bodyFaces.Contains(mirrorRelationship.SecondFace))
                    {
                        if (OblaLio.Geometry.Plane.Coincident(plane, mirrorRelationship.Plane))
                        {
                        if (bodyFaces.Contains(mirrorRelationship.FirstFace))
                        {
                            bodyFaces.Remove(mirrorRelationship.FirstFace);
                        }
                        if (bodyFaces.Contains(mirrorRelationship.SecondFace))
                        {
                            bodyFaces.Remove(mirrorRelationship.SecondFace);
                        }
                        }
                    }
                }
            }
            // Leftover faces had no partner about a coincident plane, so each must be symmetric
            // about the plane by itself. The first face that is not ends the check with false.
            if (bodyFaces.Count > 0)
            {
                // Removal goes through the modifier from GetModifier rather than through the set
                // directly, because the set is being enumerated at the same time.
                using (CollectionModifier<INominalFace> bodyFacesMod = bodyFaces.GetModifier())
                {
                    foreach (INominalFace bodyFace in bodyFaces)
                    {
                        if (IsFaceSelfMirroredAboutPlane(bodyFace, plane))
                        {
                            bodyFacesMod.Remove(bodyFace);
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            return bodyFaces.Count == 0;
        }

        /// <summary>
        /// Tests one face for symmetry about plane by passing the same modeler face as both sides
        /// of CheckMirrorFaces. That method skips its area and normal comparisons for identical
        /// faces, so only the position tests apply.
        /// </summary>
        public static bool IsFaceSelfMirroredAboutPlane(INominalFace nomFace, IPlane plane)
        {
            if (nomFace == null || nomFace.IsDeleted || plane == null)
            {
                return false;
            }
            IFace face = nomFace.ModelerFace;
            if (CheckMirrorFaces(face, face, plane))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Returns the first live relationship that names both faces, in either order. When
        /// nomFace2 is nomFace itself, any live relationship on that face matches.
        /// </summary>
        public static IMirrorRelationship FindMirrorRelationshipBy2Faces(INominalFace nomFace, INominalFace nomFace2)
        {
            if (nomFace == null || nomFace.IsDeleted)
            {
                return null;
            }
            
            foreach (IMirrorRelationship relationship in ((IEvaluation)nomFace.Parent.Parent).GetChildren<IMirrorRelationship>())
            {
                if (!relationship.IsDeleted)
                {
                    if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                    {
                        if (relationship.FirstFace == nomFace2 || relationship.SecondFace == nomFace2)
                        {
                            return relationship;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the plane from the datum and delegates to CheckMirrorFaces; a datum with no plane
        /// gives false instead.
        /// </summary>
        public static bool CheckMirrorRelationship(IFace firstFace, IFace secondFace, IDatum datum)
        {
            OblaLio.Geometry.IPlane plane = datum.Plane;
            if (plane == null)
            {
                return false;
            }

            return CheckMirrorFaces(firstFace, secondFace, plane);
        }

        /// <summary>
        /// Checks that secondFace is the image of firstFace in plane by mirroring one sample, the
        /// normal line from FaceGeometry.NormalLine. The mirrored origin must fall in the second
        /// face's bounding box and on the face or its surface. For distinct faces, the areas must
        /// also agree under Accuracy.EqualMirrors, and the second face's normal at that point must
        /// equal the mirrored direction. It is a one-point test of necessary conditions, not a full
        /// shape comparison.
        /// </summary>
        public static bool CheckMirrorFaces(IFace firstFace, IFace secondFace, IPlane plane)
        {
            if (firstFace == null || firstFace.IsDeleted)
            {
                return false;
            }
            if (secondFace == null || secondFace.IsDeleted)
            {
                return false;
            }
            ILine normalLine1 = FaceGeometry.NormalLine(firstFace);
            ILine normalLine2 = normalLine1.Mirror(plane);
            // The bounding-box test comes first, as a cheap rejection before the exact containment
            // tests.
            if (!secondFace.GetBoundingBox(Matrix.Identity).Contains(normalLine2.Origin))
            {
                return false;
            }
            // If the normal-line origin lies on the first face, its image must lie on the second
            // face itself. Otherwise only the second face's underlying surface has to contain the
            // image, which is a looser requirement.
            if (firstFace.ContainsPoint(normalLine1.Origin))
            {
                if (!secondFace.ContainsPoint(normalLine2.Origin))
                {
                    return false;
                }
            }
            else if (!((ISpatial)secondFace.Surface).ContainsPoint(normalLine2.Origin))
            {
               return false;
            }
            // Area and normal checks are skipped when both arguments are the same object, as in
            // IsFaceSelfMirroredAboutPlane, where a symmetric face maps onto itself.
            if (!ReferenceEquals(firstFace, secondFace) && !Accuracy.EqualMirrors(firstFace.Area, secondFace.Area))
            {
                return false;
            }
            // The second face's normal at the mapped point is compared with the mirrored
            // direction, so a face whose normal points the opposite way fails.
            if (!ReferenceEquals(firstFace, secondFace) && FaceGeometry.Normal(secondFace, normalLine2.Origin) != normalLine2.Direction)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks that secondEdge is the image of firstEdge in plane. The mirrored curve of the
        /// first edge must compare as equivalent or Mirrored to the second edge. The second edge's
        /// end points, mirrored back, must then equal the first edge's end points in either order,
        /// so an edge traversed in reverse still matches. Passing the same edge twice gives false,
        /// so a self-symmetric edge is never reported.
        /// </summary>
        public static bool CheckMirrorEdges(IEdge firstEdge, IEdge secondEdge, IPlane plane)
        {
            if (firstEdge == null || firstEdge.IsDeleted)
            {
                return false;
            }

            if (secondEdge == null || secondEdge.IsDeleted)
            {
                return false;
            }

            if (firstEdge == secondEdge)
            {
                return false;
            }

            GeometryComparison comparison = firstEdge.Curve.Mirror(plane).CompareGeometry(secondEdge);
            if (comparison.EquivalentForms() || comparison == GeometryComparison.Mirrored)
            {
                // End points are mirrored from the second edge back onto the first; a reflection
                // is its own inverse, so this is the same test as mirroring forward.
                Point3D mirrorPoint1 = secondEdge.StartPoint.Mirror(plane);
                Point3D mirrorPoint2 = secondEdge.EndPoint.Mirror(plane);

                if ((mirrorPoint1 == firstEdge.StartPoint && mirrorPoint2 == firstEdge.EndPoint) ||
                    (mirrorPoint1 == firstEdge.EndPoint && mirrorPoint2 == firstEdge.StartPoint))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Groups the live input faces by part, then collects every relationship in each part that
        /// names any of them; deleted relationships are not filtered out. For faces from two parts
        /// P and Q, each part's children are scanned once, against only that part's faces. Results
        /// go into the caller's set, and the return value reports whether this call matched any
        /// relationship, whatever the set held before.
        /// </summary>
        public static bool FindMirrorRelationships(ICollection<INominalFace> nomFaces, Set<IMirrorRelationship> mirrorRelationships)
        {
            bool found = false;
            Dictionary<IPart, Set<INominalFace>> faces = new Dictionary<IPart, Set<INominalFace>>();
            foreach (var face in nomFaces)
            {
                if (!face.IsDeleted)
                {
                    // Using the part as the key means many faces of one part cost a single scan of
                    // its relationships.
                    IPart master = face.Parent.Parent;
                    Set<INominalFace> occurrenceFaces = null;
                    if (!faces.TryGetValue(master, out occurrenceFaces))
                    {
                        occurrenceFaces = new Set<INominalFace>();
                        faces[master] = occurrenceFaces;
                    }
                    occurrenceFaces.Add(face);
                }
            }
            foreach (var part in faces)
            {
                foreach (IMirrorRelationship relationship in part.Key.GetChildren<IMirrorRelationship>())
                {
                    if (part.Value.Contains(relationship.FirstFace) || part.Value.Contains(relationship.SecondFace))
                    {
                        found = true;
                        mirrorRelationships.Add(relationship);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Collects the datum of every relationship that names the face, after resolving the face
        /// to its master, so an occurrence face looks up the master part's relationships. Only
        /// direct relationships are read, deleted ones included. IsDeleted is read from the master
        /// without a null check.
        /// </summary>
        public static bool FindMirrorDatums(INominalFace nomFace, Set<IDatum> datums)
        {
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);
            bool found = false;
            if (nomFace.IsDeleted)
            {
                return false;
            }
            foreach (var relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    found = true;
                    datums.Add(relationship.Datum);
                }
            }
            return found;
        }

        /// <summary>
        /// Walks the mirror graph from nomFace, gathering datums and partner faces. otherFaces
        /// doubles as the visited set, so each face is expanded once and cycles end. found reports
        /// only the given face's own relationships, although faces reached deeper still land in the
        /// sets. The starting face usually joins otherFaces too, as the partner of its partner. No
        /// master resolution is done here, unlike FindMirrorDatums.
        /// </summary>
        public static bool FindMirrorDatumsAndOtherFaces(INominalFace nomFace, Set<IDatum> datums, Set<INominalFace> otherFaces)
        {
            bool found = false;
            INominalFace otherFace = null;
            foreach (var relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    found = true;
                    if (!datums.Contains(relationship.Datum))
                    {
                        datums.Add(relationship.Datum);
                    }
                    if (!otherFaces.Contains(otherFace = relationship.GetOtherFace(nomFace)))
                    {
                        otherFaces.Add(otherFace);
                        FindMirrorDatumsAndOtherFaces(otherFace, datums, otherFaces);
                    }
                }
            }
            return found;
        }
        /// <summary>
        /// One hop only. For each relationship naming nomFace, this adds the datum and the bodies
        /// (face parents) of both sides, so the face's own body is among the results whenever it
        /// has a relationship.
        /// </summary>
        public static bool FindMirrorDatumsAndBodies(INominalFace nomFace, Set<IDatum> datums, Set<INominalBody> nomBodies)
        {
            bool found = false;
            foreach (var relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    found = true;
                    if (!datums.Contains(relationship.Datum))
                    {
                        datums.Add(relationship.Datum);
                    }
                    if (!nomBodies.Contains(relationship.FirstFace.Parent))
                    {
                        nomBodies.Add(relationship.FirstFace.Parent);
                    }
                    if (!nomBodies.Contains(relationship.SecondFace.Parent))
                    {
                        nomBodies.Add(relationship.SecondFace.Parent);
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Walks the mirror graph from nomFace and, for each face reached, stores two reference
        /// points mirrored through every plane on the path. Example: starting at A with point P,
        /// partner B across plane M1 gets P mirrored in M1, and B's partner C across M2 gets that
        /// result mirrored in M2. An unset point stays Point3D.UnDefined throughout. The dictionary
        /// keys are the visited set, and the result counts all entries, including any the caller
        /// added.
        /// </summary>
        public static bool FindOtherMirrorFaces(INominalFace nomFace, Point3D refPnt1, Point3D refPnt2, IDictionary<INominalFace, Pair<Point3D, Point3D>> otherFaceToRefPnts)
        {
            INominalFace otherFace = null;
            INominalFace firstFace = null, secondFace = null;

            // Relationships live on the master part, so the face is resolved to its master before
            // lookup, and the keys are therefore master faces.
            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);
            if (nomFace == null || nomFace.IsDeleted || otherFaceToRefPnts == null)
            {
                return false;
            }

            foreach (IMirrorRelationship relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                // Relationships without a datum, or missing a face on either side, are skipped.
                if (relationship.Datum != null)
                {
                    if ((firstFace = relationship.FirstFace) != null)
                    {
                        if ((secondFace = relationship.SecondFace) != null)
                        {
                            if (nomFace == firstFace)
                            {
                                otherFace = secondFace;
                            }
                            else if (nomFace == secondFace)
                            {
                                otherFace = firstFace;
                            }
                            // A face already in the dictionary keeps the points from the first
                            // path that reached it; later paths do not overwrite them.
                            if (otherFace != null && !otherFaceToRefPnts.ContainsKey(otherFace))
                            {
                                IPlane plane = relationship.Plane;
                                Point3D mirRefPnt1 = Point3D.UnDefined, mirRefPnt2 = Point3D.UnDefined;
                                if (refPnt1.IsSet)
                                {
                                    mirRefPnt1 = refPnt1.Mirror(plane);
                                }
                                if (refPnt2.IsSet)
                                {
                                    mirRefPnt2 = refPnt2.Mirror(plane);
                                }
                                otherFaceToRefPnts[otherFace] = new Pair<Point3D, Point3D>(mirRefPnt1, mirRefPnt2);
                                FindOtherMirrorFaces(otherFace, mirRefPnt1, mirRefPnt2, otherFaceToRefPnts);
                            }
                        }
                    }

                }
            }
            return otherFaceToRefPnts.Count > 0;
        }

        /// <summary>
        /// Same walk as the point-mapping overload, but collecting faces only; otherFaces is both
        /// the output and the visited set. The master is resolved at each step. Because a partner
        /// leads back, the starting face is added as well once it has any relationship with a
        /// datum. Deleted relationships are not filtered.
        /// </summary>
        public static bool FindOtherMirrorFaces(INominalFace nomFace, Set<INominalFace> otherFaces)
        {
            INominalFace otherFace = null;
            INominalFace firstFace = null, secondFace = null;

            nomFace = Occurrence.GetMaster<INominalFace>(nomFace);

            foreach (IMirrorRelationship relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.Datum != null)
                {
                    if ((firstFace = relationship.FirstFace) != null)
                    {
                        if ((secondFace = relationship.SecondFace) != null)
                        {
                            if (firstFace == nomFace)
                            {
                                if (!otherFaces.Contains(otherFace = secondFace))
                                {
                                    otherFaces.Add(otherFace);
                                    FindOtherMirrorFaces(otherFace, otherFaces);
                                }
                            }
                            else if (secondFace == nomFace)
                            {
                                if (!otherFaces.Contains(otherFace = firstFace))
                                {
                                    otherFaces.Add(otherFace);
                                    FindOtherMirrorFaces(otherFace, otherFaces);
                                }
                            }
                        }
                    }
                }
            }
            return otherFaces.Count > 0;
        }

        /// <summary>
        /// Finds edges that mirror nomEdge, transitively. Each face of the edge is first paired
        /// with its partners, grouped by relationship plane. Each group then keeps only edges of
        /// the same curve type that are common to every partner face in it. For example, for an
        /// edge between faces A and B whose partners A' and B' share one plane, only edges lying on
        /// both A' and B' survive, usually the single matching edge. otherEdges is the visited set.
        /// </summary>
        public static bool FindOtherMirrorEdges(INominalEdge nomEdge, Set<INominalEdge> otherEdges)
        {
            MultiValueDictionary<IPlane, INominalFace> planeToFaces = new MultiValueDictionary<IPlane, INominalFace>();

            foreach (INominalFace nomFace in nomEdge.Faces)
            {
                // Relationships come from the edge's part, reached through nomEdge.Parent.Parent.
                foreach (IMirrorRelationship relationship in nomEdge.Parent.Parent.GetChildren<IMirrorRelationship>())
                {
                    if (relationship.Datum != null && relationship.FirstFace != null && relationship.SecondFace != null)
                    {
                        INominalFace otherFace = null;
                        if (relationship.SecondFace == nomFace)
                        {
                            otherFace = relationship.FirstFace;
                        }
                        else if (relationship.FirstFace == nomFace)
                        {
                            otherFace = relationship.SecondFace;
                        }
                        if (otherFace != null)
                        {
                            IPlane hasPlane = null;
                            // Existing keys are searched one by one, so planes that compare as
                            // Coincident, Parallel or Mirrored share a group. The first matching
                            // key wins; otherwise the relationship's own plane starts a new group.
                            foreach (IPlane plane in planeToFaces.Keys)
                            {
                                GeometryComparison compare = plane.CompareTo(relationship.Plane);
                                if (compare == GeometryComparison.Coincident || compare == GeometryComparison.Parallel || compare == GeometryComparison.Mirrored)
                                {
                                    hasPlane = plane;
                                    break;
                                }
                            }
                            planeToFaces.Add(hasPlane ?? relationship.Plane, otherFace);
                        }
                    }
                }
            }

            // correspond the nomEdge type with one in the mirror face and gets them out
            CurveType curveType = TrimmedCurve.GetCurveType(nomEdge.ModelerEdge);
            foreach (var pair in planeToFaces)
            {
                Set<INominalEdge> edges = new Set<INominalEdge>();
                foreach (INominalFace otherNomFace in planeToFaces.GetValues(pair.Key))
                {
                    // The first face of a group seeds the candidate set, and each later face keeps
                    // only the candidates it also owns.
                    bool isFirst = edges.IsEmpty();
                    Set<INominalEdge> matchEdges = new Set<INominalEdge>();
                    foreach (var otherNomEdge in otherNomFace.Edges)
                    {
                        if (curveType == TrimmedCurve.GetCurveType(otherNomEdge.ModelerEdge))
                        {
                            if (isFirst || edges.Contains(otherNomEdge))
                                matchEdges.Add(otherNomEdge);
                        }
                    }
                    edges = matchEdges;
                }
                int count = edges.Count;
                foreach (var edge in edges)
                {
                    if (!otherEdges.Contains(edge))
                    {
                        // A lone surviving candidate is accepted without a geometric test; when
                        // there are several, each must pass CheckMirrorEdges against the group
                        // plane.
                        if ((count == 1) || CheckMirrorEdges(nomEdge.ModelerEdge, edge.ModelerEdge, pair.Key))
                        {
                            otherEdges.Add(edge);
                            // Recursion from an accepted edge follows its own faces' partners. The
                            // Contains test just above stops the walk from revisiting edges.
                            FindOtherMirrorEdges(edge, otherEdges);
                        }
                    }
                }
            }
            return otherEdges.Count > 0;
        }

        /// <summary>
        /// Records how each mirrored edge is reached. Every hop composes the incoming transform
        /// with a mirror about the relationship plane, so after planes M1 then M2 the stored matrix
        /// is transform * M1 * M2. Edges are stored under that matrix, and skippedEdges, when
        /// given, are never added. Unlike the set overload, every candidate must pass
        /// CheckMirrorEdges, and the result counts only values added during this call.
        /// </summary>
        public static bool FindOtherMirrorEdges(INominalEdge nomEdge, Matrix transform, MultiValueDictionary<Matrix, INominalEdge> otherEdges, ICollection<INominalEdge> skippedEdges = null)
        {
            // An edge that NominalHelper.IsAlive rejects returns false before otherEdges is
            // touched.
            if (!NominalHelper.IsAlive(nomEdge))
            {
                return false;
            }
            // The value count at entry is kept so the result reflects only what this call and its
            // recursion add.
            int firstOtherEdgesValueCount = otherEdges.ValueCount;

            foreach (INominalFace nomFace in nomEdge.Faces)
            {
                foreach (IMirrorRelationship relationship in nomEdge.Parent.Parent.GetChildren<IMirrorRelationship>())
                {
                    if (relationship.Datum != null && relationship.FirstFace != null && relationship.SecondFace != null)
                    {
                        INominalFace otherFace = null;
                        if (relationship.SecondFace == nomFace)
                        {
                            otherFace = relationship.FirstFace;
                        }
                        else if (relationship.FirstFace == nomFace)
                        {
                            otherFace = relationship.SecondFace;
                        }
                        else
                        {
                            continue;
                        }

                        foreach (var edge in otherFace.Edges)
                        {
                            // Membership is tested across all values regardless of matrix. An edge
                            // reachable by two paths is therefore recorded once, under the first
                            // path's matrix, and this is also what ends cycles.
                            if (!otherEdges.Values.Contains(edge))
                            {
                                if (skippedEdges == null || !skippedEdges.Contains(edge))
                                {
                                    if (CheckMirrorEdges(nomEdge.ModelerEdge, edge.ModelerEdge, relationship.Plane))
                                    {
                                        Matrix newMatrix = transform * Matrix.CreateMirror(relationship.Plane);
                                        otherEdges.Add(newMatrix, edge);
                                        FindOtherMirrorEdges(edge, newMatrix, otherEdges, skippedEdges);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return otherEdges.ValueCount - firstOtherEdgesValueCount > 0;
        }

        /// <summary>
        /// One hop only: adds the direct partner of nomFace from each live relationship that has a
        /// datum, with no master resolution and no recursion. FindOtherMirrorEdgePoints uses it to
        /// compare the faces around a point.
        /// </summary>
        public static bool FindOnlyRelatedMirrorFaces(INominalFace nomFace, Set<INominalFace> otherFaces)
        {
            INominalFace mirroredFace = null;
            foreach (IMirrorRelationship relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (!relationship.IsDeleted && relationship.Datum != null)
                {
                    if (nomFace == relationship.FirstFace || nomFace == relationship.SecondFace)
                    {
                        mirroredFace = relationship.GetOtherFace(nomFace);
                        if (!otherFaces.Contains(mirroredFace))
                        {
                            otherFaces.Add(mirroredFace);
                        }
                    }
                }
            }
            return otherFaces?.Count > 0;
        }

        /// <summary>
        /// Spreads an extrude direction across mirror chains, mirroring the direction through the
        /// relationship plane at every hop. Each face is resolved to its master, and its part's
        /// master supplies the relationships. Each partner found is mapped back into the occurrence
        /// part of the input face. The dictionary keys are the visited set. The start face is not
        /// itself a key, so it can return as the partner of its partner with the direction mirrored
        /// twice; for a single plane, that is the original direction.
        /// </summary>
        public static bool FindOtherMirrorFacesForExtrude(ICollection<INominalFace> nomFaces, Direction dir, IDictionary<INominalFace, Direction> MirrorDict)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                INominalFace firstFace = null, secondFace = null;
                IPart nomPart = nomFace.Parent.Parent;
                IPart part = (Occurrence.GetMaster<IPart>(nomPart));
                INominalFace currNomFace = Occurrence.GetMaster<INominalFace>(nomFace);

                foreach (IMirrorRelationship relationship in part.GetChildren<IMirrorRelationship>())
                {
                    if (relationship.Datum != null)
                    {
                        if ((firstFace = relationship.FirstFace) != null)
                        {
                            if ((secondFace = relationship.SecondFace) != null)
                            {
                                // The mirrored direction is computed for every relationship that
                                // has both faces, even those that do not name the current face;
                                // only the matching ones use it.
                                Direction mirrorDir = dir.Mirror(relationship.Plane);
                                INominalFace otherMirrorNomFace = null;
                                if (firstFace == currNomFace)
                                    otherMirrorNomFace = secondFace;
                                else if (secondFace == currNomFace)
                                    otherMirrorNomFace = firstFace;

                                if (otherMirrorNomFace != null)
                                {
                                    // The partner is a master face. GetEquivalentOccurrence maps
                                    // it into the input face's part, so keys live in the caller's
                                    // occurrence space, and the recursion resolves that key back
                                    // to its master.
                                    INominalFace nomMirrorFace = Occurrence.GetEquivalentOccurrence<INominalFace>(nomPart, otherMirrorNomFace);
                                    if (!MirrorDict.Keys.Contains(nomMirrorFace))
                                    {
                                        MirrorDict.Add(nomMirrorFace, mirrorDir);
                                        FindOtherMirrorFacesForExtrude(CollectionHelper.Create(nomMirrorFace), mirrorDir,  MirrorDict);
                                    }
                                }                                
                            }
                        }
                    }
                }
            }
            return MirrorDict.Count > 0;
        }

        /// <summary>
        /// Same walk as the direction overload, except that each mirrored face records the datum of
        /// the relationship that reached it; the first datum to reach a face is kept.
        /// </summary>
        public static bool FindOtherMirrorFacesForExtrude(ICollection<INominalFace> nomFaces, IDictionary<INominalFace, IDatum> MirrorDict)
        {
            foreach (INominalFace nomFace in nomFaces)
            {
                INominalFace firstFace = null, secondFace = null;
                IPart nomPart = nomFace.Parent.Parent;
                IPart part = (Occurrence.GetMaster<IPart>(nomPart));
                INominalFace currNomFace = Occurrence.GetMaster<INominalFace>(nomFace);

                foreach (IMirrorRelationship relationship in part.GetChildren<IMirrorRelationship>())
                {
                    if (relationship.Datum != null)
                    {
                        if ((firstFace = relationship.FirstFace) != null)
                        {
                            if ((secondFace = relationship.SecondFace) != null)
                            {
                                INominalFace otherMirrorNomFace = null;
                                if (firstFace == currNomFace)
                                    otherMirrorNomFace = secondFace;
                                else if (secondFace == currNomFace)
                                    otherMirrorNomFace = firstFace;

                                if (otherMirrorNomFace != null)
                                {
                                    INominalFace nomMirrorFace = Occurrence.GetEquivalentOccurrence<INominalFace>(nomPart, otherMirrorNomFace);
                                    if (!MirrorDict.Keys.Contains(nomMirrorFace))
                                    {
                                        MirrorDict.Add(nomMirrorFace, relationship.Datum);
                                        FindOtherMirrorFacesForExtrude(CollectionHelper.Create(nomMirrorFace), MirrorDict);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return MirrorDict.Count > 0;
        }

        /// <summary>
        /// Spreads revolve parameters across mirror chains. At each hop the axis line and direction
        /// are mirrored in the datum's plane and the angle changes sign, because a reflection
        /// reverses the sense of rotation. For example, 30 on the start face gives -30 on its
        /// partner and 30 on the partner's partner. The three dictionaries are filled together with
        /// the same keys, and mirrorFaceToLine's keys act as the visited set.
        /// </summary>
        public static bool FindOtherMirrorFacesForRevolve(INominalFace nomFace, ILine line, double angle, Direction direction, IDictionary<INominalFace, ILine> mirrorFaceToLine
            , IDictionary<INominalFace, double> mirrorFaceToAngle, IDictionary<INominalFace, Direction> mirrorFaceToDirection)
        {
            INominalFace firstFace = null, secondFace = null;
            IPart nomPart = nomFace.Parent.Parent;
            IPart part= (Occurrence.GetMaster<IPart>(nomPart));
            INominalFace currNomFace = Occurrence.GetMaster<INominalFace>(nomFace);

            foreach (IMirrorRelationship relationship in part.GetChildren<IMirrorRelationship>())
            {
                if (relationship.Datum != null)
                {
                    if ((firstFace = relationship.FirstFace) != null)
                    {
                        if ((secondFace = relationship.SecondFace) != null)
                        {
                            // The plane comes from the relationship's datum here, whereas the
                            // extrude variants use relationship.Plane.
                            IPlane plane = relationship.Datum.Plane;
                            INominalFace otherMirrorNomFace = null;
                            if (firstFace == currNomFace)
                                otherMirrorNomFace = secondFace;
                            else if (secondFace == currNomFace)
                                otherMirrorNomFace = firstFace;


                            if (otherMirrorNomFace != null)
                            {
                                INominalFace nomMirrorFace = Occurrence.GetEquivalentOccurrence<INominalFace>(nomPart, otherMirrorNomFace);
                                if (!mirrorFaceToLine.Keys.Contains(nomMirrorFace))
                                {
                                    ILine mirrorLine = line.Mirror(plane);
                                    Direction mirrorDirection = direction.Mirror(plane);
                                    mirrorFaceToLine.Add(nomMirrorFace, mirrorLine);
                                    mirrorFaceToAngle.Add(nomMirrorFace, -angle);
                                    mirrorFaceToDirection.Add(nomMirrorFace, mirrorDirection);
                                    FindOtherMirrorFacesForRevolve(nomMirrorFace, mirrorLine, -angle, mirrorDirection, mirrorFaceToLine, mirrorFaceToAngle, mirrorFaceToDirection);
                                }
                            }
                        }
                    }
                }
            }
            return mirrorFaceToLine.Count > 0;
        }

        /// <summary>
        /// Spreads draft parameters across mirror chains. The draft plane is mirrored in each datum
        /// plane along the way, while the angle is copied unchanged, unlike the revolve variant.
        /// Both dictionaries receive the same keys, and mirrorFaceToPlane's keys mark visited
        /// faces.
        /// </summary>
        public static bool FindOtherMirrorFacesForDraft(INominalFace nomFace, IPlane plane, double angle
            , IDictionary<INominalFace, IPlane> mirrorFaceToPlane, IDictionary<INominalFace, double> mirrorFaceToAngle)
        {
            INominalFace firstFace = null, secondFace = null;
            IPart nomPart = nomFace.Parent.Parent;
            IPart part = (Occurrence.GetMaster<IPart>(nomPart));
            INominalFace currNomFace = Occurrence.GetMaster<INominalFace>(nomFace);

            foreach (IMirrorRelationship relationship in part.GetChildren<IMirrorRelationship>())
            {
                if (relationship.Datum != null)
                {
                    if ((firstFace = relationship.FirstFace) != null)
                    {
                        if ((secondFace = relationship.SecondFace) != null)
                        {
                            IPlane datumPlane = relationship.Datum.Plane;
                            INominalFace otherMirrorNomFace = null;
                            if (firstFace == currNomFace)
                                otherMirrorNomFace = secondFace;
                            else if (secondFace == currNomFace)
                                otherMirrorNomFace = firstFace;


                            if (otherMirrorNomFace != null)
                            {
                                INominalFace nomMirrorFace = Occurrence.GetEquivalentOccurrence<INominalFace>(nomPart, otherMirrorNomFace);
                                if (!mirrorFaceToPlane.Keys.Contains(nomMirrorFace))
                                {
                                    IPlane mirrorPlane = plane.Mirror(datumPlane);
                                    mirrorFaceToPlane.Add(nomMirrorFace, mirrorPlane);
                                    mirrorFaceToAngle.Add(nomMirrorFace, angle);
                                    FindOtherMirrorFacesForDraft(nomMirrorFace, mirrorPlane, angle, mirrorFaceToPlane, mirrorFaceToAngle);
                                }
                            }
                        }
                    }
                }
            }
            return mirrorFaceToPlane.Count > 0;
        }

        /// <summary>
        /// Spreads a face-and-edge selection and a direction across mirror chains, grouping results
        /// per relationship. For each face, only its edges that appear in nomEdges are carried.
        /// Each partner face not yet recorded under any relationship is added, together with those
        /// of its edges that CheckMirrorEdges pairs with a carried edge. The recursion carries just
        /// those matched edges and the mirrored direction, so the edge selection narrows to what
        /// actually mirrored at each hop.
        /// </summary>
        public static bool FindOtherMirrorFacesAndEdges(
            ICollection<INominalFace> nomFaces, ICollection<INominalEdge> nomEdges, Direction direction
            , IMultiValueDictionary<IMirrorRelationship, INominalFace> relationshipToFaces
            , IMultiValueDictionary<IMirrorRelationship, INominalEdge> relationshipToEdges, IDictionary<IMirrorRelationship, Direction> relationshipToDirection)
        {
            // This list is reused for each face and cleared at the start of each pass. The
            // recursion receives a fresh list, so clearing here does not touch edges passed down.
            IList<INominalEdge> edges = new List<INominalEdge>();
            foreach (INominalFace nomFace in nomFaces)
            {
                edges.Clear();
                
                foreach (var edge in nomFace.Edges)
                {
                    if (nomEdges.Contains(edge))
                    {
                        edges.Add(edge);
                    }
                }
                IPart part = nomFace.Parent.Parent;
                IPart parentNom = Occurrence.GetMaster<IPart>(part);
                INominalFace currNomFace = Occurrence.GetMaster<INominalFace>(nomFace);

                foreach (IMirrorRelationship relationship in parentNom.GetChildren<IMirrorRelationship>())
                {
                    if (relationship.Datum != null && relationship.FirstFace != null && relationship.SecondFace != null)
                    {
                        INominalFace mirrorFirstFace = relationship.FirstFace;
                        INominalFace mirrorSecondFace = relationship.SecondFace;
                        INominalFace otherMirrorNomFace = null;
                        if (mirrorFirstFace == currNomFace)
                            otherMirrorNomFace = mirrorSecondFace;
                        else if (mirrorSecondFace == currNomFace)
                            otherMirrorNomFace = mirrorFirstFace;

                        if (otherMirrorNomFace != null)
                        {
                            INominalFace currNomMirrorFace = Occurrence.GetEquivalentOccurrence<INominalFace>(part, otherMirrorNomFace);

                            // Every relationship's faces are scanned, so a face reached through
                            // one relationship is not added again through another; this check is
                            // what ends the recursion.
                            bool ToConstruct = true;
                            foreach (var rela2 in relationshipToFaces)
                            {
                                if (rela2.Value.Contains(currNomMirrorFace))
                                {
                                    ToConstruct = false;
                                    break;
                                }
                            }

                            if (ToConstruct)
                            {
                                //find the edges
                                IList<INominalEdge> mirroredEdges = new List<INominalEdge>();
                                foreach (var currEdge in edges)
                                {
                                    foreach (var newEdge in otherMirrorNomFace.Edges)
                                    {
                                        // Edges already recorded for this relationship are
                                        // skipped, so two carried edges cannot register the same
                                        // partner edge twice.
                                        if (!relationshipToEdges.GetValues(relationship).Contains(newEdge))
                                        {
                                            if (CheckMirrorEdges(currEdge.ModelerEdge, newEdge.ModelerEdge, relationship.Plane))
                                            {
                                                mirroredEdges.Add(newEdge);
                                                relationshipToEdges.Add(relationship, newEdge);
                                            }
                                        } 
                                    }
                                }

                                Direction mirrorDir = direction.Mirror(relationship.Plane);
                                
                                //add mirrored direction only once for every relationship
                                if (!relationshipToDirection.ContainsKey(relationship))
                                {
                                    relationshipToDirection.Add(relationship, mirrorDir);
                                }
                                relationshipToFaces.Add(relationship, currNomMirrorFace);
                                FindOtherMirrorFacesAndEdges(CollectionHelper.Create(currNomMirrorFace), mirroredEdges
                                    , mirrorDir, relationshipToFaces, relationshipToEdges, relationshipToDirection);
                            }
                        }
                    }
                }
            }
            return relationshipToFaces.KeyCount > 0;
        }

        /// <summary>
        /// Collects relationships in the datum's parent whose datum is this exact object. found is
        /// set only when a relationship is newly added, so relationships already in mirrors do not
        /// count.
        /// </summary>
        public static bool GetMirrorRelationshipsForDatum(IDatumPlanarBase datum, ICollection<IMirrorRelationship> mirrors)
        {
            bool found = false;
            foreach (IMirrorRelationship relationship in datum.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.Datum == datum)
                {
                    if (!mirrors.Contains(relationship))
                    {
                        mirrors.Add(relationship);
                        found = true;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Gathers, without duplicates, the body of the first face of each relationship whose datum
        /// resolves to this datum as its master. Relationships are read from datum.Parent. The out
        /// collection is assigned in every case and is empty when nothing matches.
        /// </summary>
        public static bool GetFirstBodiesForDatum(IDatum datum, out ICollection<INominalBody> firstBodies)
        {
            bool found = false;
            ICollection<INominalBody> bodies = new List<INominalBody>();
            foreach (var relationship in datum.Parent.GetChildren<IMirrorRelationship>())
            {
                if (Occurrence.GetMaster<IDatum>(relationship.Datum) == datum)
                {  
                    if (!bodies.Contains(relationship.FirstFace.Parent))
                    {
                        bodies.Add(relationship.FirstFace.Parent);
                    }
                }
            }
            firstBodies = bodies;
            return found;
        }

        /// <summary>
        /// Extends a selection with the mirror partners of its faces. The selection is copied
        /// before filtering because the loop adds to it, so faces added here are not expanded again
        /// by this loop. Each face is resolved to its master for the walk, and every partner found
        /// is mapped back into the part that holds the selected face.
        /// </summary>
        public static bool AddMirroredFaces(ICollection<IEvaluation> selection)
        {
            bool added = false;
            foreach (var face in Walk.Filter<INominalFace>(CollectionHelper.Copy(selection)))
            {
                // Each face gets its own set, so only its own partners are mapped into its part.
                Set<INominalFace> otherFaces = new Set<INominalFace>();
                bool find = FindOtherMirrorFaces(Occurrence.GetMaster<INominalFace>(face), otherFaces);
                IPart part = null;
                if (find)
                {
                    // part stays null only when nothing was found; otherFaces is then empty and
                    // the loop below does not run.
                    part = face.GetParent<IPart>();
                }
                foreach (var otherFace in otherFaces)
                {
                    INominalFace occOtherFace = Occurrence.GetEquivalentOccurrence<INominalFace>(part, otherFace);
                    selection.Add(occOtherFace);
                    added = true;
                }
            }
            return added;
        }

        /// <summary>
        /// Edge version of AddMirroredFaces: it runs the set overload of FindOtherMirrorEdges on
        /// the master edge and maps each result back into the selected edge's part.
        /// </summary>
        public static bool AddMirroredEdges(ICollection<IEvaluation> selection)
        {
            bool added = false;
            foreach (var edge in Walk.Filter<INominalEdge>(CollectionHelper.Copy(selection)))
            {
                Set<INominalEdge> otherEdges = new Set<INominalEdge>();
                bool find = FindOtherMirrorEdges(Occurrence.GetMaster<INominalEdge>(edge), otherEdges);
                IPart part = null;
                if (find)
                {
                    part = edge.GetParent<IPart>();
                }
                foreach (var otherEdge in otherEdges)
                {
                    INominalEdge occOtherEdge = Occurrence.GetEquivalentOccurrence<INominalEdge>(part, otherEdge);
                    selection.Add(occOtherEdge);
                    added = true;
                }
            }
            return added;
        }

        /// <summary>
        /// Returns a mirror datum on part lying in mirrorPlane, creating one only when needed. The
        /// cache is consulted first. Otherwise the first Mirror-type datum on the part with a
        /// coincident plane is used, and if none exists a new one is created. Either way the answer
        /// becomes the new cache entry, so repeated calls for the same part and plane skip the
        /// search.
        /// </summary>
        public static IDatum DemandMirrorDatumByPartAndPlane(IPart part, IPlane mirrorPlane)
        {
            // A cache hit needs the same part object, a coincident plane and a datum that is not
            // deleted; any miss falls through to the search.
            if (lastMirrorDatum != null && lastMirrorDatum.Item1 == part && Plane.Coincident(lastMirrorDatum.Item2, mirrorPlane) && !lastMirrorDatum.Item3.IsDeleted)
            {
                return lastMirrorDatum.Item3;
            }

            IDatum datum = part.Datums.FirstOrDefault(d => d.Type == DatumType.Mirror && Plane.Coincident(d.Plane, mirrorPlane));
            if (datum == null)
            {
                datum = Datum.Create(part, mirrorPlane, DatumType.Mirror);
            }
            
            lastMirrorDatum = new Tuple<IPart, IPlane, IDatum>(part, mirrorPlane, datum);
            return datum;
        }

        #region point

        /// <summary>
        /// Finds edge points that mirror pnt, transitively. For each relationship on the first
        /// adjacent face, the point is mirrored in the datum plane and a vertex of the partner face
        /// at that exact position is sought. The candidate vertex is then checked against its
        /// surrounding faces, the matching edge point is added, and the walk continues from it.
        /// Duplicate positions are rejected, which also ends cycles.
        /// </summary>
        public static bool FindOtherMirrorEdgePoints(EdgePoint pnt, Set<EdgePoint> mirrorPoints)
        {
            // The body is taken from the point's grandparent and is used to turn modeler faces and
            // edges back into design objects.
            INominalBody nomBody = pnt.Parent.Parent as INominalBody;
            Set<INominalFace> nomFaces = new Set<INominalFace>(Walk.Filter<INominalFace>(pnt.AdjacentFaces));
            // Only the first adjacent face drives the search; all of them take part in the check
            // on each candidate vertex.
            INominalFace nomFace = nomFaces.GetFirstMember<INominalFace>();
            bool find = false;

            foreach (IMirrorRelationship relationship in nomFace.Parent.Parent.GetChildren<IMirrorRelationship>())
            {
                if (relationship.FirstFace == nomFace || relationship.SecondFace == nomFace)
                {
                    INominalFace otherFace = relationship.GetOtherFace(nomFace);
                    IVertex match = null;
                    Point3D mirrorPoint = pnt.Point.Mirror(relationship.Datum.Plane);
                    foreach (var vertex in FaceHelper.GetVertices(otherFace.ModelerFace))
                    {
                        // Vertex positions are compared with Point3D equality against the mirrored
                        // point.
                        if (vertex.Position == mirrorPoint)
                        {
                            bool found = true;
                            // Each face meeting at the candidate vertex is turned into its design
                            // face and its direct mirror partners are gathered. If the ^ of those
                            // partners with the point's own adjacent faces is empty for any such
                            // face, the candidate is rejected.
                            foreach (var face in vertex.Faces)
                            {
                                INominalFace otherNomFace = nomBody.Form.GetDesignFace(face);
                                Set<INominalFace> occOtherFaces = new Set<INominalFace>();
                                FindOnlyRelatedMirrorFaces(otherNomFace, occOtherFaces);
                                if ((occOtherFaces ^ nomFaces).Count == 0)
                                {
                                    found = false;
                                    break;
                                }
                            }
                            if (found)
                            {
                                match = vertex;
                                break;
                            }
                        }
                    }
                    if (match != null)
                    {
                        bool found = false;
                        // Duplicates are detected by position rather than object identity, so two
                        // edge points at the same place count as one.
                        foreach (var addedPnt in mirrorPoints)
                        {
                            if (addedPnt.Point == match.Position)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                        {
                            // The edge point is built on the first edge at the vertex; when
                            // GetCurvePoint returns something other than an EdgePoint, nothing is
                            // added.
                            IDesignEdge matchEdge = nomBody.Form.GetDesignEdge(match.Edges.GetFirstMember());
                            if (matchEdge.GetCurvePoint(match) is EdgePoint otherPnt)
                            {
                                find = true;
                                mirrorPoints.Add(otherPnt);
                                FindOtherMirrorEdgePoints(otherPnt, mirrorPoints);
                            }
                        }
                    }
                }
            }
            return find;
        }

        #endregion
        /// <summary>
        /// Groups mirror partners by datum, spreading out from faceSet. The keys present when a
        /// call starts are snapshotted, and relationships whose datum is in that snapshot are
        /// skipped. For example, with F paired with G about D1, D1 becomes a key and the walk
        /// recurses on G; G's snapshot already holds D1, so the relationship back to F is not
        /// followed again. Partners are mapped into the occurrence part of the face that led to
        /// them.
        /// </summary>
        public static bool FindMirrorFaceSet(ICollection<INominalFace> faceSet, IDictionary<IDatum, IList<INominalFace>> mirrorDict)
        {
            //add all mirrorFaceSets
            IList<IDatum> currentMirrorDatums = new List<IDatum>(mirrorDict.Keys);
            foreach (INominalFace face in faceSet)
            {
                INominalFace firstFace = null, secondFace = null;
                IPart part = face.Parent.Parent;
                IPart parent = (Occurrence.GetMaster<IPart>(part));
                INominalFace occFace = Occurrence.GetMaster<INominalFace>(face);
                foreach (IMirrorRelationship relationship in parent.GetChildren<IMirrorRelationship>())
                {
                    IDatum datum = relationship.Datum;
                    // The check uses the entry snapshot, not the live keys, so several faces in
                    // one call can all add to a datum created during that call.
                    if (!currentMirrorDatums.Contains(datum))  //new MirrorFaceSet
                    {
                        if (datum != null)
                        {
                            if ((firstFace = relationship.FirstFace) != null)
                            {
                                if ((secondFace = relationship.SecondFace) != null)
                                {
                                    INominalFace otherFace = null;
                                    if (firstFace == occFace)
                                    {
                                        otherFace = secondFace;
                                    }
                                    else if (secondFace == occFace)
                                    {
                                        otherFace = firstFace;
                                    }
                                    else
                                    {
                                        continue; //the nomFace doesnt relate to this relationship
                                    }
                                    INominalFace mirrorFace = otherFace == null ? null : Occurrence.GetEquivalentOccurrence<INominalFace>(part, otherFace);

                                    if (!mirrorDict.Keys.Contains(datum))
                                    {
                                        mirrorDict[datum] = new List<INominalFace>();
                                    }
                                    
                                    // A null mapping is still appended to the list but is not
                                    // expanded.
                                    mirrorDict[datum].Add(mirrorFace);
                                    if (mirrorFace != null)
                                    {
                                        FindMirrorFaceSet(CollectionHelper.Create(mirrorFace), mirrorDict);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return mirrorDict.Count > 0;
        }

        /// <summary>
        /// Proposes planes that mirror plane1 onto plane2. Parallel, distinct planes give one plane
        /// halfway between them, normal to z1: for z = 0 and z = 10 with z1 along +z, the distance
        /// is 10, the centre sits 5 along z1, and the result is z = 5. Coincident parallel planes
        /// give none. Crossing planes give the two bisector planes through a point of their
        /// intersection line, with normals z1 + z2 and z1 - z2; for z1 = (1,0,0) and z2 = (0,1,0)
        /// these point along (1,1,0) and (1,-1,0).
        /// </summary>
        public static bool GetMirrorPlanesFrom2Planes(IPlane plane1, IPlane plane2, out IList<IPlane> mirrorPlanes)
        {
            Direction z1 = plane1.DirZ;
            Direction z2 = plane2.DirZ;
            IList<IPlane> planes = new List<IPlane>();
            Point3D center;
            if (z1.IsParallelTo(z2))
            {
                Point3D origin = plane1.Origin;
                if (!plane2.ContainsPoint(origin))
                {
                    double distance = (plane2.ProjectPoint(origin).Point - origin).Magnitude;
                    center = origin + z1 * distance / 2;
                    planes.Add(new OblaLio.Geometry.Plane(center, z1));
                }
            }
            else
            {
                ILine line;
                SurfaceHelper.TryIntersectPlanes(plane1, plane2, out line);
                center = line.Origin;
                Direction mirrorDirection = new Direction(z1 + z2);
                Direction mirrorDirection2 = new Direction(z1 - z2);
                planes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection));
                planes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection2));
            }
            mirrorPlanes = planes;
            return mirrorPlanes.Count > 0;
        }

        /// <summary>
        /// Note that the normal of the face is the z-axis on the surface plane
        /// </summary>
        public static bool GetMirrorPlanesFrom2Faces(IFace face1, IFace face2, out IList<IPlane> mirrorPlanes)
        {
            // Proposes planes that mirror face1 onto face2, using their normal lines and
            // midpoints, with the centre halfway between the midpoints. Parallel planar faces on
            // different planes give a plane normal to z1, and coplanar ones give a plane normal to
            // the offset between midpoints. Non-parallel planar faces give both bisectors, and
            // equal-radius cylinders with parallel axes give at most one plane. Any other surface
            // combination gets one candidate normal to the midpoint offset, kept only if
            // CheckMirrorFaces accepts it.
            IList<IPlane> faceMirrorPlanes = new List<IPlane>();
            ILine line1 = FaceGeometry.NormalLine(face1);
            ILine line2 = FaceGeometry.NormalLine(face2);
            Direction z1 = line1.Direction;
            Direction z2 = line2.Direction;
            Point3D point1 = FaceGeometry.MidPoint(face1);
            Point3D point2 = FaceGeometry.MidPoint(face2);
            Point3D center = Point3D.GetMidPoint(point1, point2);

            if (face1.SurfaceType == SurfaceType.Plane && face2.SurfaceType == SurfaceType.Plane)
            {
                if (z1.IsParallelTo(z2))
                {
                    //parallel planal faces
                    if (!face2.Surface.ContainsPoint(point1))
                    {
                        faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, z1));
                    }
                    else
                    {
                        Direction mirrorDirection = new Direction(new Vector(point1, point2));
                        faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection));
                    }
                }
                else
                {
                    Direction mirrorDirection = new Direction(z1 + z2);
                    Direction mirrorDirection2 = new Direction(z1 - z2);
                    faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection));
                    faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection2));
                }
            }
            else if (face1.SurfaceType == SurfaceType.Cylinder && face2.SurfaceType == SurfaceType.Cylinder)
            {
                ICylinder cyl1 = face1.GetGeometry<ICylinder>();
                ICylinder cyl2 = face2.GetGeometry<ICylinder>();
                if (Accuracy.EqualDoubles(cyl1.Radius, cyl2.Radius))
                {
                    z1 = cyl1.Axis.Direction;
                    z2 = cyl2.Axis.Direction;
                    if (z1.IsParallelTo(z2))
                    {
                        // The distance from one axis origin to the other axis decides whether the
                        // axes are distinct. With parallel axes along z at origins (0,0,0) and
                        // (10,0,0), the centre is (5,0,0), the offset (-5,0,0) has no axial part,
                        // and the plane x = 5 results.
                        if (!Accuracy.EqualDoubles(Math.Sqrt(cyl1.Axis.Origin.GetDistanceSquaredToLine(cyl2.Axis)), 0))
                            // Axes are parallel but different
                        {
                            center = Point3D.GetMidPoint(cyl1.Axis.Origin, cyl2.Axis.Origin);
                            Vector fromCenterToLine1 = cyl1.Axis.Origin - center;
                            // The axial component is removed from the offset so the mirror normal
                            // is perpendicular to the axes even when the two axis origins sit at
                            // different heights.
                            double distance = Vector.Dot(fromCenterToLine1, cyl1.Axis.Direction);
                            Vector projectPoint = fromCenterToLine1 - distance * cyl1.Axis.Direction;
                            Direction mirrorDirection = new Direction(projectPoint);
                            faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, mirrorDirection));
                        }
                        else if (!new Vector(center, point1).IsLength(0))
                        {
                            faceMirrorPlanes.Add(new OblaLio.Geometry.Plane(center, z1));
                        }
                    }
                }
            }
            else
            {
                // Other surface types have no closed-form candidate, so the single guess is
                // verified geometrically before it is returned.
                Direction mirrorDirection = new Direction(new Vector(point1, point2));
                OblaLio.Geometry.IPlane plane = new OblaLio.Geometry.Plane(center, mirrorDirection);
                if (CheckMirrorFaces(face1, face2, plane))
                {
                    faceMirrorPlanes.Add(plane);
                }
            }

            mirrorPlanes = faceMirrorPlanes;
            return mirrorPlanes.Count > 0;
        }
    }
}
