using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio {
    public static class GeneralBodyHelper {

        // Structure for gathering manifold sets of faces in a general body. This
        // algorithm is convoluted to avoid collecting a lot of garbage into a
        // a list of sets. It efficiently walks through each manifold set in the
        // body one at a time.
        public static IEnumerable<ICollection<IFace>> WalkManifoldConnectedFaces( ISolidBody body ) {
            // A manifold body forms a single set, so all its faces are returned without walking
            // adjacency.
            if( body.IsManifold ) {
                // Easy and fast case, just return the entire set of faces for a
                // manifold body.
                yield return body.Faces;
                yield break;
            }

            // General body with potentially multiple non-manifold manifold sets.
            // Prepare a set that keeps track of what faces we have already
            // gathered. As we walk through the body, we will come across
            // connected pieces several times, but we need to avoid double
            // counting faces.
            Set<IFace> gatheredFaces = new Set<IFace>( body.Faces.Count );

            // So we'll walk the body's face array.
            foreach( IFace face in body.Faces ) {
                // Faces already returned as part of an earlier set are skipped, so each face
                // appears in exactly one set.
                if( gatheredFaces.Contains( face ) ) {
                    // The set should only contain faces that we haven't visited.
                    continue;
                }

                // So we find a face: which set (manifold) does it belong to?
                ICollection<IFace> manifoldFaces = GeneralBodyHelper.GetManifoldConnectedFaces( face );

                // Remember what we've visited so far.
                gatheredFaces.AddRange( manifoldFaces );

                // Hand this over to our client.
                yield return manifoldFaces;
            }
        }

        /// <summary>
        /// Same walk as the overload below, without collecting boundary edges.
        /// </summary>
        public static ICollection<IFace> GetManifoldConnectedFaces( IFace seedFace ) {
            return GatherManifoldConnectedFaces( seedFace, null );
        }

        /// <summary>
        /// The boundary list is built during the walk and holds each edge only once.
        /// </summary>
        public static ICollection<IFace> GetManifoldConnectedFaces( IFace seedFace, out ICollection<IEdge> boundaryEdges ) {
            List<IEdge> boundary = new List<IEdge>();

            boundaryEdges = boundary;

            return GatherManifoldConnectedFaces( seedFace, boundary );
        }

        /// <summary>
        /// Breadth-first walk from the seed across edges shared by exactly two faces; the seed is
        /// always in the result.
        /// </summary>
        static ICollection<IFace> GatherManifoldConnectedFaces( IFace seedFace, List<IEdge> boundaryEdges ) {
            Set<IFace> manifoldConnectedFaces = new Set<IFace>();

            manifoldConnectedFaces.Add( seedFace );

            // Trival case done. Now more complex iterative algorithm.
            Queue<IFace> queue = new Queue<IFace>();
            queue.Enqueue( seedFace );
            while( queue.Count > 0 ) {
                IFace face = queue.Dequeue();
                // An edge seen from both of its faces is reached twice, which is why boundary
                // edges are added uniquely.
                foreach( IEdge edge in face.Edges ) {
                    IFace adjacentFace;
                    if( TryGetManifoldAdjacentFace( face, edge, out adjacentFace ) ) {
                        // We found a manifold neighbor, if we haven't already
                        // visited that neighbor, we should remember it and continue
                        // to walk the manifold.
                        if( !manifoldConnectedFaces.Contains( adjacentFace ) ) {
                            manifoldConnectedFaces.Add( adjacentFace );
                            queue.Enqueue( adjacentFace );
                        }
                    } else if( boundaryEdges != null ) {
                        // It's a boundary edge of the manifold, so record it.
                        boundaryEdges.AddUnique( edge );
                    }
                }
            }

            return manifoldConnectedFaces;
        }

        /// <summary>
        /// An edge counts as manifold only with exactly two fins of opposite orientation; otherwise
        /// it ends the walk there.
        /// </summary>
        static bool TryGetManifoldAdjacentFace( IFace face, IEdge edge, out IFace adjacentFace ) {
            // There should be exactly two fins.
            IFin fin1, fin2;
            if( !edge.Fins.TryGetMembers( out fin1, out fin2 ) ) {
                return TryGetHelper.Failed( out adjacentFace );
            }
            if( fin1.IsReversed == fin2.IsReversed ) {
                return TryGetHelper.Failed( out adjacentFace );
            }

            IFace adjacentFace1 = fin1.Face;
            IFace adjacentFace2 = fin2.Face;

            // If both fins lie on the same face, the adjacent face is that face itself and the
            // walk gains nothing.
            if( face == adjacentFace1 ) {
                adjacentFace = adjacentFace2;
            } else {
                Debug.Assert( face == adjacentFace2 );
                adjacentFace = adjacentFace1;
            }
            return true;
        }

        /// <summary>
        /// A null list of bodies adds nothing.
        /// </summary>
        public static void AddEdgesToCollection( ICollection<ITrimmedCurve> trimCurves, ICollection<ISolidBody> bodies ) {
            if( bodies == null ) {
                return;
            }
            foreach( ISolidBody body in bodies ) {
                AddEdgesToCollection( trimCurves, body );
            }
        }

        /// <summary>
        /// Null or deleted bodies add nothing; each edge is added untransformed through the
        /// identity matrix.
        /// </summary>
        public static void AddEdgesToCollection( ICollection<ITrimmedCurve> trimCurves, ISolidBody body ) {
            if( body == null || body.IsDeleted ) {
                return;
            }

            foreach( IEdge edge in body.Edges ) {
                trimCurves.Add( TrimmedCurve.Create( edge, Matrix.Identity ) );
            }
        }

        /// <summary>
        /// Returns 0 for a null body.
        /// </summary>
        public static int CountEdgesWithLocalPrecision( ISolidBody body ) {
            if( body == null ) {
                return 0;
            }

            int count = 0;
            foreach( IEdge edge in body.Edges ) {
                if( edge.HasPrecision ) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns 0 for a null body.
        /// </summary>
        public static int CountVerticesWithPrecision( ISolidBody body ) {
            if( body == null ) {
                return 0;
            }

            int count = 0;
            foreach( IVertex vertex in body.Vertices ) {
                if( vertex.HasPrecision ) {
                    count++;
                }
            }
            return count;
        }
    }
}
