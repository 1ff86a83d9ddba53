using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// An all around feature is made of the faces lying around a closed loop of parallel straight edges.
    /// </summary>
    public class AllAroundFeature : Feature, IAllAroundFeature
    {
        /// <summary>
        /// This method attempts to retrieve an AllAround feature based on the specified nominal edge.
        /// </summary>
        /// <param name="edgeIn">The external nominal edge used to locate the associated all around feature. It specifies the edge that the all around feature is based around.</param>
        /// <param name="allAroundFeature">When the method returns, this parameter will contain the AllAround feature associated with the specified nominal edge. If no such all around feature exists, this parameter will be set to null.</param>
        /// <returns>This method returns a boolean indicating whether an AllAround feature was successfully retrieved: 'true' if the operation succeeded; 'false' otherwise.</returns>
        /// <remarks>This function can be helpful in scenarios where all around feature needs to be identified and manipulated based on specific nominal edges.</remarks>
        public static bool TryGetFeature(INominalEdge edgeIn, out IAllAroundFeature allAroundFeature)
        {
            Argument.IsNotNull("edgeIn", edgeIn);
            allAroundFeature = null;
            // A dead edge gives false with a null result, not an exception.
            if (!edgeIn.IsAlive())
                return false;
            // Features and their edge monikers refer to master edges, so an occurrence edge is
            // first mapped to its master.
            INominalEdge nominalEdge = edgeIn.GetMaster();
            IOccurrence occ        = edgeIn as IOccurrence;

            foreach (var feature in nominalEdge.Parent.Parent.GetChildren<IAllAroundFeature>())
            {
                foreach (var nominalEdgeMoniker in feature.Definition.NominalEdgesMonikers)
                {
                    // Monikers are resolved in the master edge's context and compared with the
                    // master edge, not with edgeIn.
                    if (nominalEdgeMoniker.Resolve(nominalEdge.Context) == nominalEdge)
                    {
                        allAroundFeature = feature;
                        if (occ != null)
                        {
                            // A match found through an occurrence is returned as the equivalent
                            // occurrence of the feature, not the master feature.
                            allAroundFeature = occ.GetEquivalentOccurrence(allAroundFeature) as IAllAroundFeature;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Attempts to create an AllAroundFeature based on the specified input nominal edge.
        /// </summary>
        /// <param name="edgeIn">The external nominal edge the all around feature is built around.</param>
        /// <param name="allAroundFeature">This parameter will output the created IAllAroundFeature if the operation was successful.
        /// If the operation fails, this parameter will output null.</param>
        /// <returns>Returns true if the creation of an AllAroundFeature was successful, otherwise returns false.</returns>
        public static bool TryCreate(INominalEdge edgeIn, out IAllAroundFeature allAroundFeature)
        {
            Argument.IsNotNull("edgeIn", edgeIn);
            allAroundFeature = null;

            if (!edgeIn.IsAlive())
                return false;

            // Get the edges and faces around the master of the input edge
            if (!TryGetAllAroundEdgesAndFaces(edgeIn.GetMaster(), out var allAroundEdges, out var allAroundFaces))
                return false;

            // Get the master nominal edges
            List<INominalEdge> masterEdges = new List<INominalEdge>();
            foreach (var edge in allAroundEdges)
            {
                masterEdges.Add(edge.GetMaster());
            }

            // Get the root part and occurrence
            IPart rootPart = masterEdges[0].GetRootPartMaster();
            IOccurrence occ = edgeIn as IOccurrence;

            // Create the feature
            AllAroundFeatureDef def = new AllAroundFeatureDef(rootPart.Definition, masterEdges);
            allAroundFeature = def.GetEvaluation(rootPart.Context);

            // Get the AllAroundFeature object and set its properties
            AllAroundFeature aroundFeature = allAroundFeature as AllAroundFeature;
            // The faces found during creation are stored directly so NominalFaces does not repeat
            // the search.
            aroundFeature.nominalFaces = allAroundFaces;
            aroundFeature.justCreated = true;

            // Return the feature for the input occurrence
            if (occ != null)
            {
                // The caller gets the feature as seen from the occurrence it passed in.
                allAroundFeature = occ.GetEquivalentOccurrence(allAroundFeature);
            }
            return true;
        }

        protected internal AllAroundFeature(IEvalContext context, IAllAroundFeatureDef def) : 
            base(context, def) { }

        public IAllAroundFeatureDef Definition => (IAllAroundFeatureDef)base.Definition;

        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // A feature with no cached faces is re-evaluated right away.
            if (nominalFaces == null || nominalFaces.Count == 0)
                Update();
        }

        private bool justCreated;

        public override void Update()
        {
            // TryCreate sets this flag, so only the first update after creation is skipped,
            // keeping the faces stored there. Later updates run normally.
            if (justCreated)
            {
                justCreated = false;
                return; // skip the update to preserve the nominal faces from creation
            }
            base.Update();
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new AllAroundFeatureOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// The faces of this feature.
        /// </summary>
        public override IEnumerable<INominalFace> NominalFaces
        {
            get
            { 
                // Pending updates are applied before the cached faces are checked, so a stale list
                // is not returned.
                CheckUpdate();
                if (nominalFaces == null)
                {
                    ResolveNominalFaces();
                    if (!IsDeleted)
                    {
                        var facesInOtherFeatures = new List<INominalFace>(FacesInAllOtherFeatures);

                        var edgeMonikers = new List<IMoniker<INominalEdge>>(Definition.NominalEdgesMonikers);
                        // For fewer than 10 edge monikers every one is tried; otherwise about ten
                        // starts are spread out, e.g. 35 monikers give a step of 3.
                        int step         = edgeMonikers.Count < 10 ? 1 : edgeMonikers.Count / 10;
                        for (int i = 0; i < edgeMonikers.Count; )
                        {
                            INominalEdge nominalEdge = null;
                            // Decrementing first makes the scan test index i itself, then move
                            // forward to the first edge that still resolves to a live edge.
                            i--;
                            while (++i < edgeMonikers.Count)
                            {
                                nominalEdge = edgeMonikers[i].Resolve(Context);
                                if (nominalEdge.IsAlive()) { break; }
                            }

                            if (nominalEdge.IsAlive())
                            {
                                if (TryGetAllAroundEdgesAndFaces(nominalEdge, out var allAroundEdges, out var allAroundFaces))
                                {
                                    // The first successful search from any live edge fills the
                                    // cache, and later edges are not tried.
                                    nominalFaces = allAroundFaces;
                                    break;
                                }
                            }
                            i += step; // it should be enough because not all edges belong to the round
                        }
                    }
                }
                foreach (var face in nominalFaces)
                    yield return face;
            }
        }

        /// <summary>
        /// This feature has no pattern, axis or geometry; these always report false with a null
        /// result.
        /// </summary>
        public override bool TryGetPattern(out IPattern pattern)
        {
            pattern = null;
            return false;
        }

        public override bool TryGetAxis(out ILine axis)
        {
            axis = null;
            return false;
        }

        /// <summary>
        /// Reading this evaluates NominalFaces and can run the full loop search when no faces are
        /// cached.
        /// </summary>
        public override bool IsValid => NominalFaces.Count() > 0;

        public override bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = null;
            return false;
        }

        /// <summary>
        /// Receives nominal edges and faces that are parallel to input nominal edge or connected with other nominal edges parallel to input edge.
        /// </summary>
        /// <param name="edgeIn">The input external nominal edge. The creation of all around feature will build around this edge.</param>
        /// <param name="allAroundEdges">Resulting nominal edges collection.</param>
        /// <param name="allAroundFaces">Resulting nominal faces collection.</param>
        /// <returns>True if more than one all around edge was found.</returns>
        public static bool TryGetAllAroundEdgesAndFaces(INominalEdge edgeIn, out List<INominalEdge> allAroundEdges, out List<INominalFace> allAroundFaces)
        {
            allAroundEdges = new List<INominalEdge>();
            allAroundFaces = new List<INominalFace>();

            if (!edgeIn.IsAlive())
                return false;

            // check for the nominal edge geometry if it is a line or not
            if (!(edgeIn.GetGeometry<ILine>() is ILine lineIn))
                return false;

            // acquire direction of the nominal edge
            var direction     = lineIn.Direction;
            // an array to store nominal edges that are parallel to input nominal edge
            var parallelEdges = new List<INominalEdge>();

            // check all the nominal edges of the part of input nominal edge
            foreach (var nominalEdge in edgeIn.Parent.Edges)
            {
                if (!nominalEdge.IsAlive())
                    continue;
                // check for the nominal edge geometry if it is a line or not
                if (!(nominalEdge.GetGeometry<ILine>() is ILine line))
                    continue;

                // filter lines that are parallel to input line and that connected to two faces
                var lineDirection = line.Direction;
                // Only straight edges parallel to the input and shared by exactly two faces can be
                // part of the loop.
                if (lineDirection.IsParallelTo(direction) && nominalEdge.Faces.Count == 2) 
                { 
                    parallelEdges.Add(nominalEdge);
                }
            }

            // Fewer than two candidate edges cannot form a loop.
            if (parallelEdges.Count < 2)
                return false;

            // find all the edges that are connected to input nominal edge
            GetConnectedEdges(edgeIn, parallelEdges, out var connectedEdges);

            // check all the connected edges
            var edgesWithFaces = new Dictionary<INominalEdge, List<INominalFace>>();
            foreach (var edge in connectedEdges)
            {
                // check for the edges that connected to two faces
                if (edge.Faces.Count != 2) 
                    continue;

                var nominalFaces = new List<INominalFace>(edge.Faces);

                // check if faces that connected to edge is connected to at least two other edges among parallel edges to input nominal edge
                if (nominalFaces[0].Edges.Intersect(connectedEdges).Count() < 2 ||
                    nominalFaces[1].Edges.Intersect(connectedEdges).Count() < 2)
                    continue;

                // collect all the edges and their connected faces
                edgesWithFaces[edge] = nominalFaces;
            }

            // acquire all the closed loops of edges from the check array
            foreach (var path in Path.AllLoops(edgesWithFaces, allAroundEdges))
            {
                // add all the edges to result
                foreach (var edge in path)
                {
                    if (!allAroundEdges.Contains(edge))
                    {
                        allAroundEdges.Add(edge);
                    }
                }

                // exit if we checked all the edges, no need to check everything
                if (allAroundEdges.Count == edgesWithFaces.Count)
                    break;
            }

            // collect all the faces connected to all the collected edges
            foreach (var pair in edgesWithFaces)
            {
                var faces = pair.Value;
                foreach (var face in faces)
                {
                    // Only faces bounded by at least two loop edges belong to the feature.
                    if (!allAroundFaces.Contains(face) &&
                        face.Edges.Intersect(allAroundEdges).Count() >= 2)
                        allAroundFaces.Add(face);
                }
            }
            // A single edge is never reported as a loop.
            return allAroundEdges.Count > 1;
        }

        /// <summary>
        /// Get edges that are connected to input nominal edge in terms of connection through faces.
        /// </summary>
        /// <param name="edgeIn">Input nominal edge.</param>
        /// <param name="allowedEdges">Nominal edges that we can choose for output collection.</param>
        /// <param name="connectedEdges">Resulting nominal edges output collection.</param>
        internal static void GetConnectedEdges(INominalEdge edgeIn, List<INominalEdge> allowedEdges, out List<INominalEdge> connectedEdges)
        {
            connectedEdges = new List<INominalEdge>();

            // number of allowed edges
            int size     = allowedEdges.Count;
            int startIdx = allowedEdges.IndexOf(edgeIn);
            if (startIdx < 0)
                return;

            var result = new bool[size];

            // we need walks count from 1 to size - 1 to know all the connections including connections through faces
            foreach (var powParallelsAdjacencyMatrix in ConnectedWithWalksOfLength1ToN(AdjacencyMatrix(allowedEdges), size))
            {
                // use breakLoops flag to break the loop if we found all elements we need
                bool breakLoops = true;
                for (int j = 0; j < size; j++)
                {
                    if (result[j])
                        continue;

                    // The matrix is symmetric, so reading column startIdx gives the edges that
                    // reach the start edge by a walk of the current length.
                    bool isConnected = powParallelsAdjacencyMatrix[j, startIdx];
                    if (!(result[j] = isConnected)) // if the result array has true element then it has connection with the input edge
                         continue;

                    breakLoops = false; // do not break loops if we have connection
                }
                // If one walk length reaches no new edge, longer ones cannot either, because an
                // edge first reached at length k+1 needs a neighbour first reached at length k.
                if (breakLoops)
                    break;
            }
            for (int i = 0; i < size; i++)
            {
                // The start edge is added explicitly because the adjacency diagonal is always
                // false and it is reached only through walks of length two or more.
                if (i == startIdx || result[i])
                    connectedEdges.Add(allowedEdges[i]);
            }
        }

        /// <summary>
        /// Makes a connectivity matrix for nominal edges. Nominal edges that are connected through a face are considered adjacent.
        /// </summary>
        /// <param name="allowedEdges">Collection of nominal edges that we need the matrix for.</param>
        /// <returns>A matrix of nominal edges connectivity.</returns>
        private static bool[,] AdjacencyMatrix(List<INominalEdge> allowedEdges)
        {
            // Symmetric matrix with a false diagonal: two different edges are adjacent when they
            // share at least one face.
            int N     = allowedEdges.Count;
            var AM    = new bool[N, N];
            for (int i = 0; i < N; i++)
            {
                var edgeFacesFirst = allowedEdges[i].Faces;
                for (int j = 0; j < N; j++)
                {
                    if (j == i)
                        continue;

                    var edgeFacesSecond = allowedEdges[j].Faces;
                    // edges sharing a face are adjacent
                    AM[i, j] = edgeFacesFirst.Intersect(edgeFacesSecond).Count() > 0;
                }
            }
            return AM;
        }

        /// <summary>
        /// Receives nominal edges that connected to each other, where distance between elements (n) specifies the quantity of provided walks between edges through connections.
        /// </summary>
        /// <param name="am">Matrix of nominal edges' connectivity.</param>
        /// <param name="n">Maximum walk length.</param>
        /// <returns>Enumerator that points to a resulting matrix.</returns>
        private static IEnumerable<bool[,]> ConnectedWithWalksOfLength1ToN(bool[,] am, int n)
        {
            int size1 = am.GetLength(0);
            // A non-square matrix or n below 1 yields nothing, so the caller's loop body never
            // runs.
            if (size1 != am.GetLength(1) || n < 1)
                yield break;

            // make a copy of input matrix
            var mp = new bool[size1, size1];
            Array.Copy(am, mp, size1 * size1);

            // input matrix means that distance quantity between nominal edges is 1
            yield return mp;

            // Yields n matrices in total, for walk lengths 1 to n; for n = 3 that is am, am², am³
            // as boolean reachability.
            while (--n > 0)
            {
                var next = new bool[size1, size1];
                // Rows run in parallel because each i writes only row i of next, while mp and am
                // are only read during the loop.
                Parallel.For(0, size1, i =>
                {
                    for (int j = 0; j < size1; j++)
                    {
                        for (int k = 0; k < size1; k++)
                        {
                            // Boolean matrix product: next[i, j] is true if some k reaches j in
                            // one step from a walk ending at k, so one such k is enough and the
                            // rest are skipped.
                            if (mp[i, k] && am[k, j])
                            {
                                next[i, j] = true;
                                break;
                            }
                        }
                    }
                });
                // mp is one array overwritten in place and yielded again, so a caller must read
                // each yielded matrix before advancing and cannot keep references to earlier
                // lengths.
                Array.Copy(next, mp, size1 * size1);

                yield return mp;
            }
        }

        /// <summary>
        /// This class represent collection of nominal edges that are connected by their faces.
        /// </summary>
        internal class Path : List<INominalEdge>
        {
            private readonly Dictionary<INominalEdge, List<INominalFace>> edgesWithFaces;

            private const int triedPathsThreshold = 20000;
            /// <summary>
            /// One static counter shared by every Path, counting extensions tried since the last
            /// loop or target was found. Above 20000, every enumeration stops early.
            /// </summary>
            private static int triedPaths;

            /// <summary>
            /// Receives collections of nominal edges that create paths among all nominal edges that we can choose.
            /// </summary>
            /// <param name="edgesWithFaces">Representing collection where keys are nominal edges and values are nominal faces that these edges are connected to.</param>
            /// <param name="allAroundEdges">Nominal edges that we exclude as start edges.</param>
            /// <returns>Enumerator that represent a path of nominal edges.</returns>
            public static IEnumerable<Path> AllLoops(Dictionary<INominalEdge,
                                                           List<INominalFace>> edgesWithFaces,
                                                           List<INominalEdge> allAroundEdges)
            {
                int count = 0;
                // Each search starts with a fresh budget.
                AllAroundFeature.Path.triedPaths = 0;
                // iterate for each nominal edge in the keys of the collection
                foreach (var edgeWithFaces in edgesWithFaces)
                {
                    var edge = edgeWithFaces.Key;
                    // skip already evaluated nominal edges
                    if (allAroundEdges.Contains(edge))
                        continue;

                    // create path instance
                    var pathFromEdge = new Path(edgesWithFaces, edge);
                    foreach (Path path in pathFromEdge.Loops)
                    {
                        count++;
                        // Copied because the yielded path keeps changing as enumeration continues.
                        yield return new Path(path);
                    }
                }
            }
            internal static IEnumerable<Path> AllPaths(INominalEdge fromEdge, List<INominalEdge> middleFaceConnectedEdges, INominalEdge toEdge, Dictionary<INominalEdge, List<INominalFace>> edgesWithFaces)
            {
                int count = 0;
                AllAroundFeature.Path.triedPaths = 0;

                if (edgesWithFaces.ContainsKey(fromEdge))
                {
                    // Both ends must be qualified edges, otherwise no path is produced.
                    if (!edgesWithFaces.ContainsKey(toEdge))
                        yield break;

                    for (int i = 0; i < middleFaceConnectedEdges.Count; i++)
                    {
                        var firstMiddleEdge = middleFaceConnectedEdges[i];

                        var pathMiddle1 = new Path(edgesWithFaces, firstMiddleEdge);
                        for (int j = i + 1; j < middleFaceConnectedEdges.Count; j++)
                        {
                            var secondMiddleEdge = middleFaceConnectedEdges[j];
                            pathMiddle1.Add(secondMiddleEdge);

                            var pathMiddle2 = new Path(pathMiddle1);
                            pathMiddle2.Reverse();
                            foreach (var pathFromEdgeOrigin in pathMiddle1.PathsTo(fromEdge, toEdge))
                            {
                                // Copied before trimming because PathsTo yields the same path
                                // object it keeps extending.
                                var pathFromEdgeToMiddle = new Path(pathFromEdgeOrigin);
                                pathFromEdgeToMiddle.RemoveAt(0);
                                pathFromEdgeToMiddle.Reverse();

                                foreach (var pathToEdgeOrigin in pathMiddle2.PathsTo(toEdge, fromEdge))
                                {
                                    count++;
                                    if (pathFromEdgeToMiddle.Count == 1)
                                    {
                                        yield return new Path(pathToEdgeOrigin);
                                    }
                                    else
                                    {
                                        var result = new Path(pathFromEdgeToMiddle);
                                        result.AddRange(pathToEdgeOrigin);
                                        yield return result;
                                    }
                                }
                            }

                            foreach (var pathFromEdgeOrigin in pathMiddle2.PathsTo(fromEdge, toEdge))
                            {
                                var pathFromEdgeToMiddle = new Path(pathFromEdgeOrigin);
                                pathFromEdgeToMiddle.RemoveAt(0);
                                pathFromEdgeToMiddle.Reverse();

                                foreach (var pathToEdgeOrigin in pathMiddle1.PathsTo(toEdge, fromEdge))
                                {
                                    count++;
                                    if (pathFromEdgeToMiddle.Count == 1)
                                    {
                                        yield return new Path(pathToEdgeOrigin);
                                    }
                                    else
                                    {
                                        var result = new Path(pathFromEdgeToMiddle);
                                        result.AddRange(pathToEdgeOrigin);
                                        yield return result;
                                    }
                                }
                            }

                            // Restores pathMiddle1 to only the first middle edge before trying the
                            // next second edge.
                            pathMiddle1.RemoveAt(1);
                        }
                    }
                }

            }

            private Path(Dictionary<INominalEdge, List<INominalFace>> edgesWithFaces, INominalEdge startEdge)
            {
                Argument.IsNotNull("edgesWithFaces", edgesWithFaces);
                Argument.IsNotNull("startEdge", startEdge);
                Argument.IsTrue("edgesWithFaces.ContainsKey(startEdge)", edgesWithFaces.ContainsKey(startEdge));
                // The dictionary is shared, not copied; Next looks up faces of the last edge in
                // it, which is why the start edge must be a key.
                this.edgesWithFaces = edgesWithFaces;
                Add(startEdge);
            }

            private Path(Path other) : base(other)
            {
                Argument.IsNotNull("other", other);
                // Copies the edge list but shares the same face dictionary.
                this.edgesWithFaces = other.edgesWithFaces;
            }

            /// <summary>
            /// Possible paths that resembles loop of nominal edges.
            /// </summary>
            private IEnumerable<Path> Loops
            {
                get
                {
                    if (triedPaths > triedPathsThreshold)
                        yield break;

                    foreach (Path next in Next)
                    {
                        if (next.IsLoop)
                        {
                            if (triedPaths < triedPathsThreshold)
                            {
                                // Finding a loop under the threshold resets the counter, so the
                                // limit bounds the work between successive finds rather than the
                                // whole search.
                                triedPaths = 0;
                            }
                            yield return next;
                        }
                        else
                        {
                            foreach (Path nextLoop in next.Loops)
                            {
                                yield return nextLoop;
                            }
                        }
                    }
                }
            }
            private IEnumerable<Path> PathsTo(INominalEdge toEdge, INominalEdge breakEdge)
            {
                if (triedPaths > triedPathsThreshold)
                    yield break;

                // A path that already ends at toEdge is returned itself, before any further
                // extension.
                if (Count > 1  && this[Count - 1] == toEdge)
                    yield return this;

                foreach (Path next in Next)
                {
                    INominalEdge lastEdge = next[next.Count - 1];

                    // Paths never turn back to their own first edge or pass through breakEdge.
                    if (lastEdge == this[0] || lastEdge == breakEdge)
                        continue;

                    if (lastEdge == toEdge)
                    {
                        if (triedPaths < triedPathsThreshold)
                        {
                            triedPaths = 0;
                        }
                        yield return next;
                    }
                    else
                    {
                        foreach (Path toEdgePath in next.PathsTo(toEdge, breakEdge))
                        {
                            yield return toEdgePath;
                        }
                    }
                }
            }
            /// <summary>
            /// Returns a path with one new neighborhood edge added, iterating over possible variants.
            /// </summary>
            private IEnumerable<Path> Next
            {
                get
                {
                    var edge = this.Last();
                    var faces = edgesWithFaces[edge];
                    // Faces shared by the last two edges. A candidate touching one of them is
                    // skipped, so each step crosses to a new face instead of staying on the face
                    // the path just crossed.
                    var lastCommonFaces = Count > 1 ? faces.Intersect(edgesWithFaces[this[Count - 2]]) : null;
                    foreach (var face in faces)
                    {
                        foreach (var next in face.Edges)
                        {
                            if (triedPaths > triedPathsThreshold)
                                yield break;

                            // check that we are not on the same edge, that edge is valid, path is not in the path array
                            if (next == edge || !edgesWithFaces.ContainsKey(next) || Contains(next))
                                continue;

                            // if there are no options to commonly connected faces, then add edge to the path
                            if (lastCommonFaces == null || lastCommonFaces.Intersect(edgesWithFaces[next]).Count() <= 0)
                            {
                                triedPaths++;
                                Add(next);
                                // Next extends and yields this same object, then removes the added
                                // edge, so a yielded path is only valid until enumeration moves
                                // on. Callers copy it to keep it.
                                yield return this;
                                RemoveAt(this.Count - 1);
                            }
                        }
                    }
                }
            }
            private bool IsLoop
            {
                get
                {
                    if (this.Count < 2)
                        return false;
                    // A path closes when its ends meet. Two edges close only if they share both
                    // their faces, and longer paths close when the first and last edges share
                    // exactly one face, e.g. the four side edges of a box.
                    return Count == 2
                               ? (edgesWithFaces[this.First()].Intersect(edgesWithFaces[this.Last()]).Count() == 2)
                               : (edgesWithFaces[this.First()].Intersect(edgesWithFaces[this.Last()]).Count() == 1);
                }
            }
        }
    }
}
