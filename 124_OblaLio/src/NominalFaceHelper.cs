using System;
using System.Collections;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Helper methods for working with nominal faces (<see cref="INominalFace"/>).
    /// </summary>
    public static class NominalFaceHelper
    {
        /// <summary>
        /// Tests whether the collection of nominal faces is coincident planar (not necessarily same normal direction),
        /// i.e., whether all faces lie on coincident planes.
        /// </summary>
        /// <param name="nomFaces">Collection of nominal faces to check.</param>
        /// <returns><see langword="true"/> if all the specified faces lie on the same plane (although not necessarily
        /// with coincident normals); <see langword="false"/> otherwise.</returns>
        public static bool IsCoincidentPlanarSet(ICollection<INominalFace> nomFaces)
        {
            // Coplanarity here also accepts antiparallel normals, so a face and a face pointing
            // the opposite way on the same plane both pass.
            IPlane plane; // not needed in this overload
            return IsPlanarSet(nomFaces, false, out plane);
        }

        /// <summary>
        /// Tests whether the collection of nominal faces is planar (with identical normals).
        /// </summary>
        /// <param name="nomFaces">Collection of nominal faces to check.</param>
        /// <returns><see langword="true"/> if all the specified faces lie on the same plane with the same normal direction; <see langword="false"/> otherwise.</returns>
        public static bool IsPlanarSet(ICollection<INominalFace> nomFaces)
        {
            IPlane plane; // not needed in this overload
            return IsPlanarSet(nomFaces, out plane);
        }

        /// <summary>
        /// Test whether the nominal faces are planar (with identical normals), and if so, return the plane.
        /// </summary>
        /// <param name="nomFaces">Collection of nominal faces to test.</param>
        /// <param name="plane">The plane defined by the nominal faces if they are planar; <see langword="null"/>
        /// otherwise.</param>
        /// <returns><see langword="true"/> if all the specified faces lie on the same plane with the same normal
        /// direction; <see langword="false"/> otherwise.</returns>
        public static bool IsPlanarSet(ICollection<INominalFace> nomFaces, out IPlane plane)
        {
            return IsPlanarSet(nomFaces, true, out plane);
        }

        /// <summary>
        /// Tests whether the specified faces are planar (with identical normals).
        /// </summary>
        /// <param name="faces">The faces to test.</param>
        /// <returns><see langword="true"/> if the faces are planar; <see langword="false"/> otherwise.</returns>
        public static bool IsPlanarSet(ICollection<IFace> faces)
        {
            IPlane plane; // not needed in this overload
            return IsPlanarSet(faces, out plane);
        }

        /// <summary>
        /// Tests whether the specified faces are planar, and if so, return the parameters of that plane.
        /// </summary>
        /// <param name="faces">The faces to test.</param>
        /// <param name="plane">The plane defined by the faces if they are planar; <see langword="null"/> otherwise.</param>
        /// <returns><see langword="true"/> if the faces are planar; <see langword="false"/> otherwise.</returns>
        public static bool IsPlanarSet(ICollection<IFace> faces, out IPlane plane)
        {
            return IsPlanarSet(faces, true, out plane);
        }

        private static bool IsPlanarSet(ICollection<INominalFace> nomFaces, bool requireEqualNormals, out IPlane plane)
        {
            // The nominal faces are converted to modeler faces first. The IFace overload then
            // skips any entries that come back null.
            return IsPlanarSet(NominalHelper.GetModelerFacesOrNull(nomFaces), requireEqualNormals, out plane);
        }

        /// <summary>
        /// Tests whether the specified faces are planar, and if so, return the parameters of that plane.
        /// </summary>
        /// <param name="faces">The faces to test.</param>
        /// <param name="requireEqualNormals">Whether the normal directions of the planar faces must all be identical.</param>
        /// <param name="plane">The plane defined by the faces if they are planar; <see langword="null"/> otherwise.</param>
        /// <returns><see langword="true"/> if the faces are planar; <see langword="false"/> otherwise.</returns>
        public static bool IsPlanarSet(ICollection<IFace> faces, bool requireEqualNormals, out IPlane plane)
        {
            plane = null;
            ILine normalLine0 = null;
            foreach (IFace modFace in faces)
            {
                // Null and deleted faces are skipped rather than rejected. An empty collection, or
                // one with only such entries, therefore returns true while plane stays null.
                if (modFace == null || modFace.IsDeleted)
                {
                    continue;
                }

                // A face whose surface is not a plane fails the whole set immediately, even if the
                // faces seen so far were coplanar.
                if (modFace.GetSurface<IPlane>() == null)
                {
                    return false;
                }

                if (plane == null)
                {
                    normalLine0 = FaceGeometry.NormalLine(modFace);
                    if (normalLine0 == null)
                    {
                        return false;
                    }

                    // The plane is built from the first usable face only. Later faces are compared
                    // against normalLine0 and never change the plane.
                    plane = new Plane(normalLine0.Origin, normalLine0.Direction);
                }
                else
                {
                    var normalLineN = FaceGeometry.NormalLine(modFace);
                    if (normalLineN == null)
                    {
                        return false;
                    }

                    if (requireEqualNormals)
                    {
                        // Exact direction equality is used here, so opposite-facing coplanar faces
                        // fail this overload. The other branch accepts antiparallel normals.
                        if (normalLine0.Direction != normalLineN.Direction)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!normalLine0.Direction.IsParallelTo(normalLineN.Direction))
                        {
                            return false;
                        }
                    }

                    // Both normals are now known parallel, so the coplanarity test needs only the
                    // offset along the first normal. If that projection of the gap between the two
                    // origins is not zero, the faces lie on parallel but distinct planes. Example:
                    // origins (0,0,0) and (5,0,2) with normal (0,0,1) give a dot product of 2, so
                    // the method returns false.
                    if (!Accuracy.LengthIsZero(Vector.Dot(normalLine0.Direction,
                        normalLine0.Origin - normalLineN.Origin)))
                    {
                        return false;
                    }
                }
            }

            // Reaching this point means every live face passed. When all faces were skipped, plane
            // is still null even though the result is true.
            return true;
        }

        /// <summary>
        /// Gets from the specified set of selections, zero or more subsets of nominal faces, where all faces
        /// within a subset are smoothly connected.
        /// </summary>
        /// <param name="selections">The selections to analyze.</param>
        /// <returns>A collection of faces such that all the faces within each subset are smoothly connected to each
        /// other.</returns>
        public static IList<IList<INominalFace>> GetSmoothConnectedGroups(ICollection<IEvaluation> selections)
        {
            IList<IList<INominalFace>> smoothNomFaceSets = new List<IList<INominalFace>>();

            foreach (INominalFace nomFace in selections.Filter<INominalFace>())
            {
                IList<int> touchingGroups = new List<int>();

                int inew = -1;
                foreach (IList<INominalFace> group in smoothNomFaceSets)
                {
                    inew++;

                    for (int iold = 0; iold < group.Count; iold++)
                    {
                        if (IsSmoothConnected(nomFace, group[iold]))
                        {
                            touchingGroups.Add(inew);
                            break;
                        }
                    }
                }

                // A face with no smooth link to any existing group starts its own group. The
                // result therefore always has at least one group for each input face that could
                // not be joined.
                if (touchingGroups.Count == 0)
                {
                    IList<INominalFace> newGroup = new List<INominalFace>();
                    newGroup.Add(nomFace);
                    smoothNomFaceSets.Add(newGroup);
                }
                else
                {
                    // The face joins the lowest-indexed touching group. Every other touching group
                    // is then merged into that group, because this face bridges them into one
                    // smooth region.
                    smoothNomFaceSets[touchingGroups[0]].Add(nomFace);

                    // Groups are removed from the highest index down, so earlier indices in
                    // touchingGroups stay valid after each RemoveAt. touchingGroups[0] is the
                    // smallest index, so it is never shifted by these removals.
                    for (int i = touchingGroups.Count - 1; i >= 1; i--)
                    {
                        CollectionHelper.AddRange(smoothNomFaceSets[touchingGroups[0]], smoothNomFaceSets[touchingGroups[i]]);
                        smoothNomFaceSets.RemoveAt(touchingGroups[i]);
                    }
                }
            }

            return smoothNomFaceSets;
        }

        /// <summary>
        /// Tests whether two faces are smoothly connected along at least one common edge.
        /// </summary>
        /// <param name="face1">First nominal face to test.</param>
        /// <param name="face2">Other nominal face to test.</param>
        /// <returns><see langword="true"/> if the two faces are smoothly connected along at least one common edge;
        /// <see langword="false"/> otherwise.</returns>
        public static bool IsSmoothConnected(INominalFace face1, INominalFace face2)
        {
            // The common-edge lookup uses the masters, so two occurrences are compared through the
            // geometry they share in the master body.
            INominalFace masterFace1 = Occurrence.GetMaster(face1);
            INominalFace masterFace2 = Occurrence.GetMaster(face2);

            var edges = masterFace1.ModelerFace.GetCommonEdges(masterFace2.ModelerFace);
            if (edges.Count == 0)
            {
                return false;
            }

            foreach (IEdge edge in edges)
            {
                // A single smooth common edge makes the pair count as smooth, even if other
                // shared edges are sharp.
                if (edge.IsSmooth)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the nominal face adjacent to the specified nominal face across the specified boundary nominal edge;
        /// if there isn't exactly one adjacent face, returns null.
        /// </summary>
        /// <param name="nomFace">Nominal face whose adjacent face is to be found.</param>
        /// <param name="nomEdge">Boundary nominal edge between <paramref name="nomFace"/> and its adjacent nominal face.</param>
        /// <returns>Adjacent nominal face, or null if there isn't exactly one adjacent face.</returns>
        public static INominalFace GetAdjacentFace(this INominalFace nomFace, INominalEdge nomEdge)
        {
            // An adjacent face is returned only when the edge has exactly two faces. Open edges
            // and edges shared by three or more faces give null.
            if (CollectionHelper.TryGetMembers(nomEdge.Faces, out INominalFace nomFace1, out INominalFace nomFace2))
            {
                // returns the opposite face to nomFace; if nomFace is neither - which shouldn't be possible - returns nomFace1
                return nomFace == nomFace1 ? nomFace2 : nomFace1;
            }
            return null;
        }

        /// <summary>
        /// Gets the nominal edges shared by the two nominal faces.
        /// </summary>
        /// <param name="nomFace">The first nominal face.</param>
        /// <param name="otherFace">The second nominal face.</param>
        /// <returns>The common nominal edges.</returns>
        public static ICollection<INominalEdge> GetCommonEdges(this INominalFace nomFace, INominalFace otherFace)
        {
            return ConnectivityHelper.GetCommonEdges(nomFace, otherFace);
        }

        /// <summary>
        /// Walks the boundary edges of the specified nominal faces. The formal boundary of the faces is defined
        /// as all the edges of the faces that are adjacent to any face NOT in the collection.
        /// </summary>
        /// <param name="nomFaces">Collection of nominal faces.</param>
        /// <returns>Sequence of boundary edges and their corresponding nominal faces.</returns>
        /// <remarks>If a closed edge of a face is in the collection of nominal faces, it is considered a boundary edge.
        /// If the faces form a cylindrical band, only the edge and face at one end will be returned.
        /// If a nominal face consists only of closed edges, that face will not be returned.</remarks>
        public static IEnumerable<BoundaryEdge> WalkBoundaryEdges(ICollection<INominalFace> nomFaces)
        {
            var edgesDone = new LazySet<INominalEdge>();
            foreach (var nomFace in nomFaces)
            {
                foreach (var nomEdge in nomFace.Edges)
                {
                    // Each edge is looked at only once, from the first face in iteration order
                    // that owns it. The returned BoundaryEdge therefore carries that first face.
                    if (!edgesDone.Contains(nomEdge))
                    {
                        edgesDone.Add(nomEdge);

                        // When GetAdjacentFace returns null, Contains(null) is false, so such
                        // edges are reported as boundary edges.
                        if (!nomFaces.Contains(GetAdjacentFace(nomFace, nomEdge)))
                        {
                            yield return new BoundaryEdge(nomFace, nomEdge);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps nominal face labels between faces contained in two nominal bodies.
        /// </summary>
        /// <param name="nomFace1">First nominal face to swap.</param>
        /// <param name="nomFace2">Second nominal face to swap.</param>
        public static void SwapFaceLabels(INominalFace nomFace1, INominalFace nomFace2)
        {
            INominalBody nomBody1 = nomFace1.Parent;
            INominalBody nomBody2 = nomFace2.Parent;

            IFace mf1 = nomFace1.ModelerFace;
            IFace mf2 = nomFace2.ModelerFace;

            // Both old labels are cleared before any new label is assigned. Without this,
            // relabelling one modeler face would clash with the label the other body still holds.
            nomBody1.LabelFace(mf1, null);
            nomBody2.LabelFace(mf2, null);

            // Each nominal face is re-parented before it is used to label a face in its new body.
            // Its Parent must match the body that labels it.
            nomFace1.Parent = nomBody2;
            nomBody2.LabelFace(mf2, nomFace1);

            nomFace2.Parent = nomBody1;
            nomBody1.LabelFace(mf1, nomFace2);

            // The faces and both bodies are all marked modified, since labels and parents changed
            // on each of them.
            nomFace1.SetModified();
            nomFace2.SetModified();
            nomBody1.SetModified();
            nomBody2.SetModified();
        }

        /// <summary>
        /// Get original or surviving definitions for the specified nominal face moniker.
        /// </summary>
        /// <param name="doc">Document that's being edited.</param>
        /// <param name="nomFaceMoniker">Nominal face moniker.</param>
        /// <returns>If the specified moniker was already expired when this method was called, returns the collection
        /// of nominal face definitions that originally defined the face, else returns the collection of nominal face
        /// definitions that successfully stitched into one face before this method was called.</returns>
        public static ICollection<INominalFaceDef> GetOriginalOrSurvivorDefs(IDocument doc, IMoniker<INominalFace> nomFaceMoniker)
        {
            // Only BasicMoniker instances carry an Id that can be resolved here. Any other moniker
            // type returns null rather than an empty list.
            if (!(nomFaceMoniker is BasicMoniker<INominalFace> basicMoniker))
            {
                return null;
            }

            var originalId = doc.GetObjectId(basicMoniker.Id);
            var nomFaceDefs = new List<INominalFaceDef>();
            // A live original definition is returned alone. Survivors are looked up only when the
            // original is missing or deleted.
            if (doc.GetDefinition(originalId) is INominalFaceDef originalDef && !originalDef.IsDeleted)
            {
                nomFaceDefs.Add(originalDef);
            }
            else
            {
                // find survivors only, not merged-away objects
                foreach (var id in doc.GetExplicitSurvivorsOnly(originalId))
                {
                    if (doc.GetDefinition(id) is INominalFaceDef nomFaceDef)
                    {
                        nomFaceDefs.Add(nomFaceDef);
                    }
                }
            }

            return nomFaceDefs;
        }

        /// <summary>
        /// Determines the angle between two faces.
        /// </summary>
        /// <param name="nomFaceA">First face.</param>
        /// <param name="nomFaceB">Second face.</param>
        /// <param name="angle">The angle between the nominal faces in degrees if they have a common edge,
        /// or <see langword="null"/> if there is no common edge.</param>
        /// <returns><see langword="true"/> if the faces have a common edge, <see langword="false"/> otherwise.
        /// </returns>
        /// <remarks>If the two nominal faces have more than one common edge, the returned angle is the
        /// minimum of the angles between the faces at each point of their common boundary.</remarks>
        public static bool TryGetFaceAngle(INominalFace nomFaceA, INominalFace nomFaceB, out double angle)
        {
            var commonEdges = nomFaceA.ModelerFace.GetCommonEdges(nomFaceB.ModelerFace);
            if (commonEdges.Count == 0)
            {
                // With no common edge, the out value is set through TryGetHelper and the method
                // returns false.
                return TryGetHelper.Failed(out angle);
            }

            // MaxValue is the starting point for the running minimum. Because commonEdges is
            // non-empty at this point, it is always replaced.
            double angleDegrees = double.MaxValue;
            foreach (var edge in commonEdges)
            {
                // This assumes each common edge has at least two loops. Each angle is sampled at
                // parameter 0.5 along its edge, and the smallest angle over all common edges is
                // kept.
                var loops = edge.Loops.ToArray();
                angleDegrees = Math.Min(angleDegrees,
                                        edge.GetFaceAngle(loops[0].Face, loops[1].Face, 0.5) * 180 / Math.PI);
            }

            angle = angleDegrees;
            return true;
        }
    }

    /// <summary>
    /// Structure that links a boundary nominal edge to its first adjacent nominal face.
    /// </summary>
    public struct BoundaryEdge
    {
        private readonly INominalFace face;
        private readonly INominalEdge edge;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="face">Boundary nominal face.</param>
        /// <param name="edge">Boundary nominal edge.</param>
        public BoundaryEdge(INominalFace face, INominalEdge edge)
        {
            this.face = face;
            this.edge = edge;
        }

        /// <summary>
        /// Boundary nominal face.
        /// </summary>
        public INominalFace Face => face;

        /// <summary>
        /// Boundary nominal edge.
        /// </summary>
        public INominalEdge Edge => edge;
    }
}
