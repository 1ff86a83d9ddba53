using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// A set of nominal edges that all lie on one straight boundary line. The first accepted edge
    /// fixes that line, and every later edge must be coincident with it.
    /// </summary>
    public class JunctionEdge : IJunctionEdge
    {
        #region Factory Functions ------------------------------------------------------
        /** Creates an empty JunctionEdge */
        public static IJunctionEdge CreateEmpty()
        {
            return new JunctionEdge();
        }

        /** Creates a JunctionEdge containing the given nomEdge, or null if it can't */
        public static IJunctionEdge Create(INominalEdge nomEdge)
        {
            if (nomEdge == null)
                return null;
            IJunctionEdge result = CreateEmpty();
            // TryAddEdge fails when the edge is deleted or has no straight form to take a line
            // from, and in that case no junction is returned at all.
            if (!result.TryAddEdge(nomEdge, null))
                return null;
            return result;
        }

        /** Creates a new JunctionEdge from a collection of INominalEdges.
         *  Takes the evaluation context from the first member of the collection. */
        public static IJunctionEdge Create(ICollection<INominalEdge> nomEdges)
        {
            if (nomEdges == null || nomEdges.Count == 0)
                return null;

            // Every moniker is resolved against the first edge's context, so edges that come from
            // other contexts are resolved there too.
            return new JunctionEdge(CollectionHelper.GetFirstMember(nomEdges).Context,
                CollectionHelper.ConvertAll(nomEdges, delegate(INominalEdge nomEdge) { return nomEdge.Moniker; })
            );
        }

        /** Creates a new JunctionEdge from the given nomEdgeMonikers.
         *  Uses the given context to resolve the monikers.
         *  If any of the monikers resolve to the same nominal_edge, only
         *  one copy of that nominal_edge is used to construct the nominalJunction */
        public static IJunctionEdge Create(IEvalContext context, ICollection<IMoniker<INominalEdge>> nomEdgeMonikers)
        {
            return new JunctionEdge(context, nomEdgeMonikers);
        }
        #endregion Factory Functions ---------------------------------------------------

        #region Ctors ------------------------------------------------------------------
        protected JunctionEdge()
        {
            nomEdges = new List<INominalEdge>();
            boundaryLine = null;
        }

        protected JunctionEdge(IJunctionEdge other)
        {
            // Note that this doesn't check that the faces are all still OK
            // like the evaluative ctor does.
            nomEdges = new List<INominalEdge>(other.NominalEdges);
            // The boundary line reference is shared with the source rather than rebuilt from the
            // copied edges.
            boundaryLine = other.BoundaryLine();
        }

        /** this ctor assumes that the design edges it is made from form
         *  a line, and that it is legal to discretize between any two
         *  points along that line. */
        protected JunctionEdge(IEvalContext context, IEnumerable<IMoniker<INominalEdge>> nomEdgeMonikers)
        {
            nomEdges = new List<INominalEdge>();
            foreach (IMoniker<INominalEdge> moniker in nomEdgeMonikers)
            {
                // Monikers that no longer resolve are skipped quietly. If none resolve, the
                // junction stays empty and IsValid returns false.
                INominalEdge nomEdge = moniker.Resolve(context);
                if (nomEdge != null)
                    TryAddEdge(nomEdge, null);
                    // Don't need return value, since we expect the edges to form a line.
                    // If they don't, then the normal checks that happen
                    // during a regular edge addition are not really valid..
            }
        }
        #endregion Ctors ---------------------------------------------------------------

        #region Public Members ---------------------------------------------------------
        /** this list should not be changed except by methods of this class. */
        public ICollection<INominalEdge> NominalEdges { get { return nomEdges; } }

        public ICollection<IMoniker<INominalEdge>> Monikers { get {
            // A new collection is built on every call, so changing it does not touch this
            // junction.
            return CollectionHelper.ConvertAll(nomEdges, delegate(INominalEdge nomEdge) { return nomEdge.Moniker; });
            } }
        
        public ICollection<INominalFace> Faces { get {
            Set<INominalFace> set = new Set<INominalFace>();
            if (nomEdges != null)
            {
                foreach (INominalEdge nomEdge in nomEdges)
                {
                    // Deleted edges are left out here, unlike NominalEdges, which still holds
                    // them.
                    if (nomEdge != null && !(nomEdge as IDeleteStateProvider).IsDeleted)
                        set.AddRange(nomEdge.Faces);
                }
            }
            return set;
            } }

        public bool ContainsEdge(INominalEdge nomEdge)
        {
            return nomEdges.Contains(nomEdge);
        }

        public bool ContainsPoint(Point3D pt)
        {
            foreach (INominalEdge nomEdge in nomEdges)
            {
                // True if any one member edge holds the point; the gaps between members along the
                // line do not count.
                if (nomEdge.ModelerEdge.ContainsPoint(pt))
                    return true;
            }
            return false;
        }

        /** Returns true if the underlying line that this JunctionEdge is made from
         *  is coincident with the given evaluation geom.
         *  Returns false if JunctionEdge is free floating from the geometry.*/
        public bool IsCoincident(IEvaluation eval)
        {
            if (eval == null)
                return false;

            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                // An edge only needs to lie on the boundary line; it does not have to be a member
                // of this junction.
                if (IsBoundaryLineCoincident(edge))
                    return true;
            }
            else
            {
                INominalFace face = eval as INominalFace;
                if (face != null && Faces.Contains(face))
                    return true;
            }

            return false;
        }

        /** Checks whether the line that defines the boundary of the JunctionEdge
         *  is coincident with the given nominal edge */
        public bool IsBoundaryLineCoincident(INominalEdge nomEdge)
        {
            if (boundaryLine == null)
                return false;
            ILine line;
            // A curved edge never matches, even if it happens to touch the line.
            if (!EdgeHelper.IsLinearEdge(nomEdge.ModelerEdge, out line))
                return false;
            if (!GeometryComparisonHelper.CoincidentForms(line, boundaryLine))
                return false;
            return true;
        }

        /* Adds an edge to the list if it is valid and coincident with all the other lines.
         * strictly speaking the first edge to be added doesn't have to
         * be part of the line that is eventually formed, the boundaryLine
         * of the STL will be updated to be the main line which will always define a unique manifold,
         * relative to the other edges with which it is deemed coincident
         * @param nomEdge The edge asked to add.
         * @param bendFace optional: the face being used by the calling method to ensure this Edge is valid */
        public bool TryAddEdge(INominalEdge nomEdge, IFace bendFace)
        {
            // Duplicates are rejected, so a moniker list that names the same edge twice yields
            // only one member.
            if (((IDeleteStateProvider)nomEdge).IsDeleted)
                return false;
            if (nomEdges.Contains(nomEdge))
                return false;

            if (boundaryLine == null)
            {
                // The out parameter is left null when the edge is not linear, and the fallback
                // below then tries to build a line.
                EdgeHelper.IsLinearEdge(nomEdge.ModelerEdge, out boundaryLine);
                if (boundaryLine == null)
                {
                    bool adjacentToCircles = false;
                    foreach (IFace face in nomEdge.ModelerEdge.Faces)
                    {
                        if (SheetMetalGeometry.EdgeIsAdjacent2Circles(nomEdge.ModelerEdge, face))
                        {
                            adjacentToCircles = true;
                            break;
                        }
                    }
                    // An edge next to a circular face may not report itself as linear, so its
                    // chord from start to end stands in for the line. A zero-length edge has no
                    // direction and is rejected.
                    if (adjacentToCircles
                        && nomEdge.ModelerEdge.StartPoint != nomEdge.ModelerEdge.EndPoint)
                        boundaryLine = new Line(nomEdge.ModelerEdge.StartPoint,
                                                (nomEdge.ModelerEdge.EndPoint - nomEdge.ModelerEdge.StartPoint).Direction);
                }

                if (boundaryLine == null)
                    return false;
                nomEdges.Add(nomEdge);
                return true;
            }

            // Every edge after the first is only tested against the line fixed by the first edge;
            // the line is never updated.
            if (IsBoundaryLineCoincident(nomEdge))
            {
                // check that there's not a smooth/not smooth transition along the way
                foreach (INominalEdge testNomEdge in nomEdges)
                {
                    IEdge testEdge = testNomEdge.ModelerEdge;
                    // An edge may join a mix of smooth and sharp members only if the faces of its
                    // smooth side can all be unfolded.
                    if (testEdge.IsSmooth != nomEdge.ModelerEdge.IsSmooth)
                    {
                        if (testEdge.IsSmooth) // the edges in the set are smooth
                        {
                            if (!AreAllUnfoldableFaces(testEdge))
                                return false;
                        }
                        else // the edge itself is smooth
                        {
                            if (!AreAllUnfoldableFaces(nomEdge.ModelerEdge))
                                return false;
                        }
                    }
                    else if (bendFace != null)
                    {
                        // Outward normals are taken at the midpoint of each edge (parameter 0.5).
                        // A negative dot product means the two edges face opposite ways across the
                        // bend face, so the new edge is rejected.
                        Direction normalA = EdgeHelper.OutwardNormal(bendFace, testEdge, 0.5);
                        Direction normalB = EdgeHelper.OutwardNormal(bendFace, nomEdge.ModelerEdge, 0.5);
                        if (Vector.Dot(normalA, normalB) < 0.0)
                            return false;
                    }
                }
                // The edge is added only after every existing member has passed the checks, so a
                // failure leaves the set unchanged.
                nomEdges.Add(nomEdge);
                return true;
            }
            return false;
        }

        /** Returns true if all the given edge's faces are unfoldable surfaces.*/
        private bool AreAllUnfoldableFaces(IEdge edge)
        {
            foreach (IFace testFace in edge.Faces)
            {
                if (!SheetMetalGeometry.IsUnfoldableSurface(testFace))
                    return false;
            }
            return true;
        }

        /** check that all members of the set are still valid design elements which exist.*/
        public bool IsValid()
        {
            // If the set doesn't exist or is empty, then the JunctionEdge is invalid.
            if (nomEdges.Count == 0)
                return false;

            // A single deleted or null member makes the whole junction invalid; it is not treated
            // as partly valid.
            foreach (INominalEdge edge in nomEdges)
            {
                // There is a nominal_edge in the set which is no longer valid.
                if (edge == null || (edge as IDeleteStateProvider).IsDeleted)
                    return false; 
            }
            return true;
        }

        /** returns true if the JunctionEdge exists, is valid, and is made from all smooth edges. */
        public bool IsSmooth()
        {
            // If the set doesn't exist or is empty, then the JunctionEdge is invalid.
            if (nomEdges.Count == 0)
                return false;

            foreach (INominalEdge nomEdge in nomEdges)
            {
                // There is a nominal_edge in the set which is no longer valid.
                if (nomEdge == null || (nomEdge as IDeleteStateProvider).IsDeleted)
                    return false;
                // One sharp edge is enough to make the junction count as not smooth.
                if (!nomEdge.ModelerEdge.IsSmooth)
                    return false;
            }
            return true;
        }

        public INominalBody GetNominalBody()
        {
            if (!IsValid())
                return null;
            // The body is taken from the first member only, which assumes all members share one
            // parent.
            return CollectionHelper.GetFirstMember(nomEdges).Parent;
        }

        public ILine BoundaryLine()
        {
            return boundaryLine;
        }


        /// <summary>
        /// Returns any one of the edges that make up this junction, or null if the set is empty.
        /// </summary>
        public INominalEdge GetOneNominalEdge()
        {
            if (nomEdges == null || nomEdges.Count <= 0)
                return null;
            return CollectionHelper.GetFirstMember(nomEdges);
        }
        #endregion Public Members ------------------------------------------------------

        /// <summary>
        /// Readonly so the reference given out by NominalEdges always stays the live list.
        /// </summary>
        private readonly List<INominalEdge> nomEdges;
        private ILine boundaryLine;
    }
}
