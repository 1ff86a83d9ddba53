using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Represents a chain of nominal edges that are guaranteed to all lie on the same plane.
    /// Provides static methods to build chains from unorganized edges, and to sort edges to neatly organize them for variational modelling.
    /// </summary>
    public class NominalPlanarEdgeChain : NominalEdgeChain
    {
        /// <summary>
        /// Stays null while every edge so far is a line with no plane of its own; set once a planar
        /// edge starts the chain or a set of lines proves coplanar.
        /// </summary>
        private IPlane plane;  // the plane any trimmed curves that compose this edge lie on

        public IPlane Plane
        {
            get { return plane; }
        }

        /// <summary>
        /// Tries to safely add a new edge to the chain. Edge will only be added if the edge approprately lies on the plane, and
        /// is connected to the existing edges in the chain.
        /// </summary>
        /// <param name="nomEdge">The edge to add</param>
        /// <returns>True if the edge was successfully added.</returns>
        public bool Add(INominalEdge nomEdge)
        {
            // check for non-healthy stuff
            if (((IDeleteStateProvider)nomEdge).IsDeleted || IsClosed)
                return false;

            // The modeler edge serves as both the vertex source and the trimmed curve tested for
            // planarity.
            IEdge edge = ((IDesignEdge)nomEdge).ModelerEdge;
            IVertex vtx1 = edge.Start;
            IVertex vtx2 = edge.End;
            IPlane testPlane;
            IPlane newPlane = plane;
            // The result is ignored; testPlane being null is what marks a line or other curve with
            // no plane of its own.
            TrimmedCurve.IsPlanarTrimmedCurve(edge, out testPlane);
            // initialize the chain if this is the first edge added
            if (edgeList.Count == 0)
            {
                edgeList.Add(nomEdge);
                startVtx = vtx1;
                endVtx = vtx2;
                // A null plane here is resolved later, either from a planar edge or from the whole
                // set once it is coplanar.
                plane = testPlane; // may be null if non-planar edge is first to be added
                return true;
            }

            // test that is lies in the same plane as the other curves.
            // curves must either be planar or lie on the same plane to be ok.
            // lines do not have to be planar to be added.
            if (testPlane != null)
            {
                if (plane != null)
                {
                    // Same plane means parallel normals and a zero origin offset along the chain
                    // normal; two parallel but offset planes are rejected.
                    if (!testPlane.DirZ.IsParallelTo(plane.DirZ)
                        || !Accuracy.LengthIsZero(Vector.Dot(plane.Origin - testPlane.Origin, plane.DirZ)))
                        return false;
                }
                else
                {
                    // With a plane still unset, every edge so far is planeless, so testing the
                    // first one against the new plane is the check used.
                    if (!testPlane.ContainsCurve(((IDesignEdge)edgeList[0]).ModelerEdge)) // everything else is line, see if it lies on the planar line
                        return false;
                    newPlane = testPlane;
                }
            } // if testPlane != null
            else
            {
                if (plane != null)
                {
                    if (!plane.ContainsCurve(edge))
                        return false;
                }
                else // test the whole list again to see if they are coplanar
                {
                    // All existing edges plus the new one are retested together, since planeless
                    // edges only fix a plane once enough of them are known.
                    List<ITrimmedCurve> testCurves = new List<ITrimmedCurve>(edgeList.Count + 1);
                    foreach (INominalEdge oldEdge in edgeList)
                        testCurves.Add(((IDesignEdge)oldEdge).ModelerEdge);
                    testCurves.Add(edge);
                    // This finds the candidate chain plane; if the set is not coplanar it
                    // stays null and the edge is rejected.
                    TrimmedCurve.IsPlanarSet(testCurves, out newPlane);
                    if (newPlane == null)
                        return false;
                }
            } // else testPlane == null


            // see if the edge is connected
            if (startVtx == vtx1)
            {
                // Matching the start vertex prepends the edge, and the far vertex of the new edge
                // becomes the chain start.
                edgeList.Insert(0, nomEdge);
                startVtx = vtx2;
            }
            else if (startVtx == vtx2)
            {
                edgeList.Insert(0, nomEdge);
                startVtx = vtx1;
            }
            else if (endVtx == vtx1)
            {
                // Matching the end vertex appends the edge, and its far vertex becomes the chain
                // end.
                edgeList.Add(nomEdge);
                endVtx = vtx2;
            }
            else if (endVtx == vtx2)
            {
                edgeList.Add(nomEdge);
                endVtx = vtx1;
            }
            else
                return false;

            // Reaching here means the edge passed the plane test and shares a free end vertex with
            // the chain.
            plane = newPlane;
            return true;
        }

        /// <summary>
        /// Creates all possible planar edge chains from the given collection of edges
        /// </summary>
        /// <param name="nomEdges">Edges to convert into chains</param>
        /// <param name="refineChain">Not used.</param>
        /// <returns>Collecton of edge chains good for growing the part. May be empty list. All will be planar or appropriate set of lines.</returns>
        public static IList<NominalPlanarEdgeChain> CreateChains(ICollection<INominalEdge> nomEdges, bool refineChain = false)
        {
            // always return a collection and never a null pointer
            IList<NominalPlanarEdgeChain> retval = new List<NominalPlanarEdgeChain>();
            // A copy is worked on so the caller's collection is left unchanged as edges are
            // consumed.
            List<INominalEdge> edges = new List<INominalEdge>(nomEdges);
            if (edges.Count == 0)
                return retval;

            while (edges.Count > 0)
            {
                // see if any edges can be added to the existing chains
                foreach (NominalPlanarEdgeChain chain in retval)
                {
                    // Each pass adds at most one edge; the outer count only caps the number of
                    // passes, and the loop stops as soon as a pass adds nothing.
                    for (int i = edges.Count; i-- > 0; )
                    {
                        bool edgeWasAdded = false;
                        for (int j = 0; j < edges.Count; j++)
                        {
                            // Add also rejects deleted edges, edges off the plane and any edge
                            // once the chain is closed, so those stay in the list.
                            if (chain.Add(edges[j]))
                            {
                                edges.RemoveAt(j);
                                edgeWasAdded = true;
                                break;
                            }
                        }

                        if (!edgeWasAdded)
                            break;
                    }
                }

                // if we still have edges, start a new chain
                if (edges.Count > 0)
                {
                    NominalPlanarEdgeChain newChain = new NominalPlanarEdgeChain();
                    // The first edge is always dropped, even if Add rejects it, so the loop ends;
                    // a deleted edge never forms a chain.
                    if (newChain.Add(edges[0]))
                    {
                        retval.Add(newChain);
                    }
                    // Chains formed earlier are revisited on the next pass, so an edge rejected by
                    // all current chains may still join a chain started later.
                    edges.Remove(edges[0]);
                }
            }

            return retval;
        }


        /// <summary>
        /// Sorts the given nominal edges into planar edge chains, each paired with the plane it lies on, and
        /// collects the edges that do not belong to any planar chain. Chains made only of lines without a plane of
        /// their own get a plane from an adjacent face, or no plane when the first edge has two faces.
        /// </summary>
        /// <param name="nomEdges">Collection of all nominal edges to classify</param>
        /// <param name="planarChains">List of parts/chains of sketch edges that are planar.</param>
        /// <param name="nonPlanarEdges">All edges or parts of edges that are not planar.</param>
        public static void GetPlanarEdgeChains(ICollection<INominalEdge> nomEdges, out IList<Pair<NominalPlanarEdgeChain, IPlane>> planarChains, out IList<INominalEdge> nonPlanarEdges)
        {
            planarChains = new List<Pair<NominalPlanarEdgeChain, IPlane>>();
            nonPlanarEdges = new List<INominalEdge>();

            if (nomEdges == null || nomEdges.Count == 0)
                return;

            // initialliy, all edges are nonplanar. Edges are removed as they are added to chains.
            foreach (INominalEdge edge in nomEdges)
                nonPlanarEdges.Add(edge);

            foreach (NominalPlanarEdgeChain planarChain in CreateChains(nomEdges))
            {
                // The count before this chain is recorded to detect below whether it was accepted.
                int index = planarChains.Count;
                IPlane chainPlane = planarChain.Plane;
                if (chainPlane != null)
                {
                    planarChains.Add(new Pair<NominalPlanarEdgeChain, IPlane>(planarChain, chainPlane));
                }
                else // see if it's a representation of a line, where the lines are coplanar but not parallel
                {
                    // Despite its name, this stays true only when every edge in the chain is a
                    // line.
                    bool nonPlanar = true;
                    foreach (INominalEdge nomEdge in planarChain.Edges)
                    {
                        if (!((IHasGeometry)((IDesignEdge)nomEdge).ModelerEdge).IsGeometry<ILine>())
                        {
                            nonPlanar = false;
                            break;
                        }
                    }
                    // where the edge chain is only lines, find the face for the chain to determine the plane
                    if (nonPlanar)
                    {
                        // With two faces no single face decides the plane, so the chain is kept
                        // with a null plane.
                        if (planarChain.FirstNominalEdge.Faces.Count == 2)
                            planarChains.Add(new Pair<NominalPlanarEdgeChain, IPlane>(planarChain, null));
                        else
                        {
                            IEdge edge = ((IDesignEdge)planarChain.FirstNominalEdge).ModelerEdge;
                            // The plane passes through the first edge midpoint with the outward
                            // normal of its first face there as its normal.
                            Direction normal = EdgeHelper.OutwardNormal(((IDesignFace)planarChain.FirstNominalEdge.Faces.GetFirstMember()).ModelerFace, edge, edge.MidPoint);
                            planarChains.Add(new Pair<NominalPlanarEdgeChain, IPlane>(planarChain, new Plane(edge.MidPoint, normal)));
                        }
                    }
                }


                // Only chains that were accepted into planarChains have their edges taken out of
                // the non-planar list.
                if (planarChains.Count != index)
                    nonPlanarEdges.RemoveRange(planarChain.Edges);
            }
        }



        /// <summary>
        /// Offsets a given chain of planar edges. Used to create seed curves for remote variable pulls.  Planarity is checked for.
        /// </summary>
        /// <param name="nomEdges">Number of contiguous edges to offset. May not offset random collection of edges.</param>
        /// <param name="distance">Distance to offset the chain. Sign indicates direction to pull, will automatically pull edges to the side of the chain.</param>
        /// <param name="offsetGapMode">Modeler gap mode to use when offsetting the chain.</param>
        /// <param name="nomEdgeChainToNewChain">New offset edge chain, one for each planar chain generated from <paramref name="nomEdges"/> parameter based on distance and planarity.</param>
        /// <param name="nonPlanarChains">List of non-planar chains that were not offset.</param>
        /// <param name="failedChains">List of planar chains that could not be offset.</param>
        /// <returns>False if the distance is zero or no edges are given, otherwise true.</returns>
        public static bool OffsetPlanarEdgeChain(ICollection<INominalEdge> nomEdges, double distance, OffsetCurveGapType offsetGapMode, out IDictionary<NominalEdgeChain, Pair<ICollection<ITrimmedCurve>, IPlane>> nomEdgeChainToNewChain, out IList<NominalEdgeChain> nonPlanarChains, out IList<NominalEdgeChain> failedChains)
        {
            nomEdgeChainToNewChain = new Dictionary<NominalEdgeChain, Pair<ICollection<ITrimmedCurve>, IPlane>>();
            nonPlanarChains = new List<NominalEdgeChain>();
            failedChains = new List<NominalEdgeChain>();

            // A zero distance or no edges returns false with all three output lists empty.
            if (Accuracy.LengthIsZero(distance) || nomEdges == null || nomEdges.Count == 0)
                return false;

            IList<NominalEdgeChain> chains = NominalEdgeChain.CreateChains(nomEdges);
            IList<NominalEdgeChain> planarChains = new List<NominalEdgeChain>();
            IList<IPlane> planes = new List<IPlane>();
            IList<IList<ITrimmedCurve>> trimmedCurves = new List<IList<ITrimmedCurve>>();


            // pull out all the planar chains
            foreach (NominalEdgeChain nominalEdgeChain in chains)
            {
                IList<ITrimmedCurve> curves = ListHelper.ConvertAll(nominalEdgeChain.Edges, edge => (ITrimmedCurve)((IDesignEdge)edge).ModelerEdge);
                IPlane plane;
                if (TrimmedCurve.IsPlanarSet(curves, out plane))
                {
                    planarChains.Add(nominalEdgeChain);
                    trimmedCurves.Add(curves);
                    planes.Add(plane);
                }
                else
                    nonPlanarChains.Add(nominalEdgeChain);
            }

            // for each planar chain, offset it the given distance
            for (int i = 0; i < trimmedCurves.Count; i++)
            {
                // find the nominal edge that belongs to the first curve of the chain
                ITrimmedCurve tcEnd = trimmedCurves[i][0];
                INominalEdge nomEdge;
                // The first curve of the planar set may belong to either end of the chain, so both
                // ends are checked to find its nominal edge.
                if (((IDesignEdge)planarChains[i].Edges[0]).TrimmedCurve == tcEnd)
                    nomEdge = planarChains[i].Edges[0];
                else
                    nomEdge = planarChains[i].Edges[planarChains[i].Edges.Count - 1];

                OblaLio.Geometry.Point3D endPos = tcEnd.StartPoint;
                Vector? vector = null;
                foreach (INominalFace face in nomEdge.Faces)
                {
                    Direction faceNormDir = FaceGeometry.Normal(((IDesignFace)face).ModelerFace, endPos);
                    // Only a face whose normal lies in the chain plane gives an in-plane offset
                    // direction; the first such face wins.
                    if (faceNormDir.IsPerpendicularTo(planes[i].DirZ))
                    {
                        // The sign of distance flips the offset to the other side of that face
                        // normal.
                        vector = faceNormDir * distance;
                        break;
                    }
                }
                if (!vector.HasValue) // no face of the edge has a normal perpendicular to the plane normal
                {
                    failedChains.Add(planarChains[i]);
                    continue;
                }

                // try to offset the chain
                IList<ITrimmedCurve> wiresNew = OffsetHelper.OffsetSingleChain(trimmedCurves[i], vector.Value, planes[i], offsetGapMode);

                // An empty result from the offset helper counts as a failed chain, not an error.
                if (wiresNew.Count == 0)
                    failedChains.Add(planarChains[i]);
                else
                    nomEdgeChainToNewChain.Add(planarChains[i], new Pair<ICollection<ITrimmedCurve>, IPlane>(wiresNew, planes[i]));
            } // for each chain to offset

            // True only means the input was valid; individual chains may still be in the failed or
            // non-planar lists.
            return true;
        }


        /// <summary>
        /// Offsets the given planar edge chain by the given distance. The offset direction is taken from a face of the 
        /// first edge whose normal is parallel to the plane normal; otherwise it is taken from the edge tangent crossed 
        /// with the plane normal.
        /// 
        /// Used to create seed curves for remote variable pulls on lines and loft body edges.
        /// </summary>
        /// <param name="edgeChain">Planar chain of edges to offset</param>
        /// <param name="plane">Common plane that all edges belong to</param>
        /// <param name="distance">Distance to pull chain into direction of the chain, positive indicates pull in most sensible direction  and negative in least sensible directino</param>
        /// <param name="offsetGapMode">Side of curve to place new cuves if pulled edge does not fully jump the gap</param>
        /// <param name="offsetChain">Resultant offset edge chain</param>
        /// <returns>True if an offset chain was created.</returns>
        public static bool OffsetPlanarEdgeChain(NominalEdgeChain edgeChain, IPlane plane, double distance, OffsetCurveGapType offsetGapMode, out IList<ITrimmedCurve> offsetChain)
        {
            offsetChain = new List<ITrimmedCurve>();
            if (Accuracy.LengthIsZero(distance) || edgeChain == null || edgeChain.Edges.Count == 0 || plane == null)
                return false;

            // Find a face of the first edge whose normal is parallel to the plane normal and use the
            // outward normal of the edge on that face as the offset direction.
            IEdge startModelerEdge = ((IDesignEdge)edgeChain.FirstNominalEdge).ModelerEdge;
            // The cast does nothing; both names refer to the same edge.
            IEdge modelerEdge = startModelerEdge as IEdge;
            OblaLio.Geometry.Point3D loc = startModelerEdge.StartPoint;
            // If the first edge has no faces this stays zero, and the zero pull vector makes the
            // overload below return false.
            Direction offsetNormal = Direction.Zero;
            foreach (INominalFace nomFace in edgeChain.FirstNominalEdge.Faces)
            {
                IFace face = ((IDesignFace)nomFace).ModelerFace;
                Direction normDir = FaceGeometry.Normal(face, loc);
                if (normDir.IsParallelTo(plane.DirZ))
                {
                    offsetNormal = EdgeHelper.OutwardNormal(face, modelerEdge, loc);
                    // A face parallel to the plane decides the direction; a negative distance
                    // reverses its outward normal.
                    if (distance >= 0)
                        break;
                    else
                    {
                        offsetNormal = -offsetNormal;
                        break;
                    }
                }
                // otherwise use the edge tangent crossed with the plane normal, turned to the side of the face normal
                offsetNormal = Vector.Cross(EdgeHelper.GetEdgeTangent(modelerEdge, loc), plane.DirZ).Direction;
                if (distance < 0)
                    normDir = -normDir;
                if (Vector.Dot(normDir, offsetNormal) < 0)
                    offsetNormal = -offsetNormal;
            }

            // The sign of distance is already folded into the direction, so only its magnitude
            // scales the vector.
            return OffsetPlanarEdgeChain(edgeChain, plane, offsetNormal * Math.Abs(distance), offsetGapMode, out offsetChain);
        }

        /// <summary>
        /// Offsets the given planar edge chain by the given pull vector. If the offset chain does not start on the
        /// expected side of the chain, it is reversed.
        /// 
        /// Used to create seed curves for remote variable pulls on lines and loft body edges.
        /// </summary>
        /// <param name="edgeChain">Planar chain of edges to offset</param>
        /// <param name="plane">Common plane that all edges belong to</param>
        /// <param name="pullVec">Pull direction, vector must be > Accuracy.LengthAccuracy</param>
        /// <param name="offsetGapMode">Side of curve to place new cuves if pulled edge does not fully jump the gap</param>
        /// <param name="offsetChain">Resultant offset edge chain</param>
        /// <returns>True if an offset chain was created.</returns>
        public static bool OffsetPlanarEdgeChain(NominalEdgeChain edgeChain, IPlane plane, Vector pullVec, OffsetCurveGapType offsetGapMode, out IList<ITrimmedCurve> offsetChain)
        {
            offsetChain = new List<ITrimmedCurve>();
            // Vectors shorter than the length accuracy are treated as zero and return false.
            if (pullVec.MagnitudeSquared < Accuracy.LengthAccuracySquared || edgeChain == null || edgeChain.Edges.Count == 0 || plane == null)
                return false;

            IList<ITrimmedCurve> curves = new List<ITrimmedCurve>();

            foreach (INominalEdge nomEdge in edgeChain.Edges)
                curves.Add(((IDesignEdge)nomEdge).ModelerEdge);

            offsetChain = OffsetHelper.OffsetSingleChain(curves, pullVec, plane, offsetGapMode);
            if (offsetChain.Count == 0)
                return false;

            // reverse the offset chain if it does not start in the expected direction
            Direction valid = Vector.Cross(EdgeHelper.GetEdgeTangent(((IDesignEdge)edgeChain.FirstNominalEdge).ModelerEdge, edgeChain.StartPosition), plane.DirZ).Direction;
            Direction tangentDir = (offsetChain[0].StartPoint - edgeChain.StartPosition).Direction;
            if (!tangentDir.IsParallelTo(valid))
            {
                int count = offsetChain.Count;
                // A copy is read from so that writing reversed curves into offsetChain does not
                // overwrite unread entries.
                IList<ITrimmedCurve> wire = ListHelper.Copy(offsetChain);
                for (int i = 0; i < count; i++)
                    offsetChain[i] = TrimmedCurve.ReverseTrimmedCurve(wire[count - i - 1]);
            }
            return true;
        }
    }
}
