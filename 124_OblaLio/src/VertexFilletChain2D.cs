namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry;
    using Modeler;
    using Collections;

    #region VertexFilletChain2D
    /// <summary>
    /// OblaLio's 2d rounding corner that is done by the polygon entity
    /// </summary>
    public class VertexFilletChain2D : BaseBlends<VertexFilletChain2D>
    {
        /// <summary>
        /// The edges created by this fillet (after the operation has been evaluated)
        /// </summary>
        public Set<INominalEdge> ResultEdges
        {
            get
            {
                // Returns a copy, so callers that add to or clear the result leave the stored
                // edges of the last Apply untouched.
                return new Set<INominalEdge>(newEdges);
            }
        }

        #region Private Fields
        /// <summary> 
        /// Uses to guarantee the topological edges.
        /// </summary>
        private List<INominalEdge> roundEdges = new List<INominalEdge>();
        /// <summary>
        /// Party of the Residual Entity. This dictionary has all the keys who are support
        /// edges that has been deleted and need to be rebuild.
        ///
        /// logic:
        /// Support edge index -> old edge
        ///
        /// when reapply the operation, if the support edge is newly fillet-ed, the replacement
        /// index is needed to be update. 
        /// 
        /// Please reference operation: VertexFilletChain.Reapply();
        /// </summary>
        private IDictionary<int, INominalEdge> oldEdgeIndex = new Dictionary<int, INominalEdge>();

        /// <summary>
        /// One entry per removed corner: the corner point plus its two support edges. The list
        /// position is the key that oldEdgeIndex uses.
        /// </summary>
        private List<Pair<Point3D, Pair<INominalEdge, INominalEdge>>> verticeToApply
            = new List<Pair<Point3D, Pair<INominalEdge, INominalEdge>>>();
        private Set<INominalEdge> newEdges = new Set<INominalEdge>();
        #endregion


        protected VertexFilletChain2D() { }
        #region Implementation of BaseBlends<>
        /// <summary>
        /// As defined at BaseBlends
        /// </summary>
        public override BlendType BlendType
        {
            get
            {
                return BlendType.Vertex2D;
            }
        }

        /// <summary>
        /// as defined at BaseBlends
        /// </summary>
        public override VertexFilletChain2D IsolatedClone()
        {
            VertexFilletChain2D result = new VertexFilletChain2D()
            {
                signedRadOrDist = signedRadOrDist,
                removed = removed,
            };
            result.roundEdges.AddRange(roundEdges);
            // The dictionary is copied instead of shared, so a later Delete on either object
            // leaves the other's replacement map as it was.
            result.oldEdgeIndex = new Dictionary<int, INominalEdge>(oldEdgeIndex);
            result.verticeToApply.AddRange(verticeToApply);
            result.newEdges.AddRange(newEdges);

            return result;
        }

        /// <summary>
        /// as defined at BaseBlends
        /// </summary>
        public override bool Apply(INominalForm form, IReusableLabelTracker reusableLabelTracker)
        {
            // Cleared first, so ResultEdges only reports edges from this call, even when the
            // radius is zero or every corner is skipped.
            newEdges.Clear();
            // zero blend is allowed for the restriction of easy implementation;
            if (Math.Abs(signedRadOrDist) < Accuracy.LengthAccuracy)
            {
                return true;
            }


            bool applied = false;
            for (int ii = 0; ii < verticeToApply.Count; ++ii)
            {
                // Entries whose support edges are gone are skipped rather than removed, so the
                // indices in oldEdgeIndex still line up with this list.
                Point3D edgePoint = verticeToApply[ii].First;

                // deals with deletion of adjacent edges in an overriding occurrence.
                INominalEdge adjEdge1, adjEdge2;
                if (!GetEdgeToApply(ii, out adjEdge1, out adjEdge2))
                {
                    continue; //edges are deleted
                }

                IList<INominalEdge> newNewEdges = null;
                if (VertexFillet2dHelper.CreateVertexFillet(
                    edgePoint, adjEdge1, adjEdge2, Math.Abs(signedRadOrDist),
                    reusableLabelTracker, out newNewEdges))
                {
                    applied = true;

                    newEdges.AddRange(newNewEdges);
                    // fixes deleted edges
                    var parentBody = adjEdge1.Parent;
                    // Only the first new edge is recorded as the replacement for a deleted round
                    // edge. That keeps one identity link per corner even when the arc comes out
                    // split.
                    if (newNewEdges.Count > 0
                        && oldEdgeIndex.ContainsKey(ii)
                        && oldEdgeIndex[ii].IsDeleted)
                    {
                        var newedge = newNewEdges.GetFirstMember();
                        parentBody.Context.Document.AddReplacement(oldEdgeIndex[ii].Id, newedge.Id);
                    }
                }
            }
            return applied;
        }


        /// <summary>
        /// to fix with if support edges are deleted
        /// </summary>
        private bool GetEdgeToApply(int ii, out INominalEdge adjEdge1, out INominalEdge adjEdge2)
        {
            // The support edges stored at Delete time may since have been split or replaced. Each
            // deleted one is swapped for its first live survivor, in the order Survivors gives.
            adjEdge1 = verticeToApply[ii].Second.First;
            adjEdge2 = verticeToApply[ii].Second.Second;

            // if old is deleted, get the firs existing you find...
            if (adjEdge1.IsDeleted)
            {
                foreach (INominalEdge survivor in adjEdge1.Survivors)
                {
                    if (!survivor.IsDeleted)
                    {
                        adjEdge1 = survivor;
                        break;
                    }
                }
            }

            // if old is deleted, get the firs existing you find...
            if (adjEdge2.IsDeleted)
            {
                foreach (INominalEdge survivor in adjEdge2.Survivors)
                {
                    if (!survivor.IsDeleted)
                    {
                        adjEdge2 = survivor;
                        break;
                    }
                }
            }

            // Fails if either edge is still deleted, for example when it has no survivors or every
            // survivor is deleted too.
            return !adjEdge1.IsDeleted && !adjEdge2.IsDeleted;
        }

        /// <summary>
        /// as defined in basedblends
        /// </summary>
        /// <param name="reusableLabelTracker"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public override bool Delete(IReusableLabelTracker reusableLabelTracker, IModelerStatus status)
        {
            // When there are round edges, Delete rebuilds both collections from them, so anything
            // stored by an earlier Delete or Create is dropped.
            if (roundEdges.Count > 0)
            {
                verticeToApply.Clear();
                oldEdgeIndex.Clear();
            }
            bool removed = false;
            // requirement: the edges must be roundEdges
            foreach (var edge in roundEdges)
            {
                if (edge.IsDeleted)
                {
                    continue;
                }

                IEdgePoint resultVertex = null;
                if (VertexFillet2dHelper.RemoveVertexFillet(edge, reusableLabelTracker, out resultVertex)
                    && resultVertex != null)
                {
                    removed = true;
                    // stores up vertices to apply
                    if (StoreUpSupportEdges(resultVertex as EdgePoint, verticeToApply))
                    {
                        // stores up edges to apply
                        oldEdgeIndex[verticeToApply.Count - 1] = edge;
                    }
                }
            }
            // The field is only ever set here, never cleared, so a Delete that removes nothing
            // leaves an earlier removed state in place.
            if (removed)
            {
                this.removed = true;
            }
            return removed;
        }
        #endregion

        /// <summary>
        /// As defined at rounded chain.
        /// </summary>
        public bool ResetRadius(double newRadius)
        {
            this.signedRadOrDist = newRadius;
            return true;
        }

        #region Static Operations
        /// <summary>
        /// Create the vertex rounding from selected edgesl
        /// </summary>
        public static VertexFilletChain2D Create(ICollection<INominalEdge> roundEdges)
        {
            // Returns null for a null or empty selection, and callers must check for it.
            if (roundEdges == null || roundEdges.Count == 0)
            {
                return null;
            }

            VertexFilletChain2D result = new VertexFilletChain2D()
            {
                roundEdges = new List<INominalEdge>(roundEdges),
                IsRemoved = false,
            };

            IEdge e1, e2;
            double rad;
            IPlane plane;
            // Only the first edge is checked, and it supplies the radius for the whole chain. If
            // it is not a 2D vertex fillet, the radius stays at whatever the out parameter holds.
            FilletFace.IsVertexFillet2D(roundEdges.GetFirstMember().ModelerEdge,
                out e1, out e2, out rad, out plane);
            result.ResetRadius(rad);

            return result;
        }


        /// <summary>
        /// Create from the selected edge points
        /// </summary>
        public static VertexFilletChain2D Create(
            ICollection<EdgePoint> edgePoints, double radius)
        {
            VertexFilletChain2D result = new VertexFilletChain2D();
            bool added = false;
            foreach (var edgePoint in edgePoints)
            {
                // Points that are not 2D fillet vertices are skipped. The chain is returned only
                // if at least one point was accepted.
                if (StoreUpSupportEdges(edgePoint, result.verticeToApply))
                {
                    added = true;
                }
            }
            if (added)
            {
                result.ResetRadius(radius);
                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// As importance, this methodstores up the supporting edges of the operation,
        /// it is an essential step before deleting or splitting the support edges.
        /// </summary>
        private static bool StoreUpSupportEdges(EdgePoint pnt,
            List<Pair<Point3D, Pair<INominalEdge, INominalEdge>>> verticeToApply)
        {
            IEdge edge1, edge2;
            IPlane plane;
            // The two edges meeting at the vertex must be read before the corner is filleted
            // again, because that operation deletes or splits them.
            if (!FilletFace.IsFillet2DVertex(pnt.Vertex, out edge1, out edge2, out plane))
            {
                return false;
            }

            // Assumes the point's owner is owned by a nominal body. If it is not, master is null
            // and the next line throws.
            var master = pnt.Parent.Parent as INominalBody;
            var nomForm = master.Form;

            var adjEdges = new Pair<INominalEdge, INominalEdge>(
                nomForm.GetDesignEdge(edge1),
                nomForm.GetDesignEdge(edge2)
                );

            verticeToApply.Add(
                new Pair<Point3D, Pair<INominalEdge, INominalEdge>>(pnt.Point, adjEdges));
            return true;
        }
        #endregion
    }
    #endregion
}
