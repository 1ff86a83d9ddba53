using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace OblaLio.Api.V19.Modeler
{
    /// <summary>
    /// A Tracker tracks topological changes to <see cref="Face"/>s and <see cref="Edge"/>s.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The API provides two services for querying these changes.  Since version 13 of OblaLio, all modeling
    /// operations record the substitutions of faces and edges by other faces and edges, which incorporate the
    /// modifications corresponding to those made during the modeling operation.  At the time the operation occurs,
    /// for each affected face or edge, the API can return a list of its <b>successor</b> geometry.  The original
    /// and any successors can be queried for existing durable references to allow modeling commands to perform
    /// intelligent tracking.
    /// </para>
    /// <para>
    /// In addition, the Tracker class can be used to selectively track how faces and edges are divided or merged by
    /// modeling operations.  It is useful if, for example, you need to track the faces resulting from splitting an
    /// original face.
    /// </para>
    /// </remarks>
    public class Tracker : RemoteObject
    {
        /// <summary>
        /// Created once on first use through the Static property and then shared by every Tracker
        /// in the process.
        /// </summary>
        private static TrackerStatic factory;

        /// <summary>
        /// Create a Tracker.  Model the next command, then call the
        /// <see cref="TryGetContributors(Face,out ICollection{Face})"/> and
        /// <see cref="TryGetSurvivors(Face,out ICollection{Face})"/> methods to query what happened to the
        /// <see cref="Face"/>s and <see cref="Edge"/>s involved in the modeling operation.
        /// </summary>
        /// <returns>A <see cref="Tracker"/>.</returns>
        public static Tracker Create()
        {
            // The factory only constructs the object. Nothing is recorded until the modeler is
            // given InternalTracker, so the Tracker must be created before the operation it is
            // meant to observe.
            return Static.Create();
        }

        /// <summary>
        /// Given a <see cref="Face"/> involved in a prior <see cref="Modeler"/> operation, gets a collection of faces
        /// that resulted from the operation on the given face.<br/>
        /// The following example selects a <see cref="Face"/> on the current <see cref="IDesignBody"/>.  It then
        /// performs a move operation to move that face 1 inch in the x-direction.  Before that operation, a
        /// <see cref="Tracker"/> had been created.  After the move operation, the faces that are the output of that
        /// operation are found using the Tracker.  The <b>survivors</b> will be these faces.  The one face is taken
        /// from the <see cref="ICollection{Face}"/> returned from <see cref="TryGetSurvivors(Face,out ICollection{Face})"/>
        /// and moved again using the resulting handle.
        /// <code>
        /// var sel = Selection.Create(Window.ActiveWindow.Scene);
        /// using var selFilter = SelectionFilter.Create(sel);
        /// selFilter.AddCommonFilter(CommonSelectionFilter.Faces);
        /// selFilter.AddFilter(new GeometrySurfaceFilter&lt;SurfacePlane&gt;());
        /// Window.ActiveWindow.ActiveContext.Selection = [Selection.Create(selFilter.PickOne("Select face", "Select a face"))];
        /// while (sel.Count &gt; 0)
        /// {
        ///     var face = sel[0].As&lt;Face&gt;();
        ///     var newFace = Window.ActiveWindow.Scene.GetDesign().GetPart().Shapes[0].Topology.Faces.FirstOrDefault()?.As&lt;Face&gt;();
        ///     var tracker = Tracker.Create();
        ///     var handle1 = GetHandles(face);
        ///     sel = Move.Handles(handle1, new Vector(1,0,0), 0, Options.CopyToMove("Move", []), false).Transfer(Window.ActiveWindow.Scene);
        ///     tracker.TryGetSurvivors(face, out var result);
        ///     Window.ActiveWindow.ActiveContext.Selection = [Selection.Create(result.FirstOrDefault())];
        ///     var face2 = sel[0].As&lt;Face&gt;();
        ///     var handle2 = GetHandles(face2);
        ///     Move.Handles(handle2, new Vector(0.3,0,0), 0, Options.CopyToMove("Move", []), false).Transfer(Window.ActiveWindow.Scene);
        /// }
        /// </code>
        /// </summary>
        /// <param name="face">The <see cref="Face"/> to track.  It must have been involved in a prior modeling operation.</param>
        /// <param name="survivors">A <see cref="ICollection{Face}"/>.</param>
        /// <returns>A <see cref="bool"/> indicating whether <b>survivors</b> are identified.  False will occur if a face wasn't tracked,
        /// and a true value will be assigned to the <b>survivors</b> <see cref="ICollection{Face}"/>.</returns>
        public bool TryGetSurvivors(Face face, out ICollection<Face> survivors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<OblaLio.Modeler.IFace> state;
            // Only faces that were the input of a recorded split or merge are keys in the
            // oldest-state table. A face that first appeared as a fragment is not a key here, so
            // asking for its survivors returns false.
            if (!faceToOldestState.TryGetValue(face.RawSubject, out state))
            {
                return TryGetHelper.Failed(out survivors);
            }

            // Logical overkill, but in practice there won't be that many faces in the ultimate successors.
            var survivingFaces = new OblaLio.Collections.LazyList<OblaLio.Modeler.IFace>();
            // The walk follows successors through every later split and merge that this Tracker
            // saw. For example, if face A splits into B and C and C is then merged with D into E,
            // the ultimate successors of A are B and E.
            foreach (var successor in state.UltimateSuccessors)
            {
                var survivingFace = successor.Topology;
                // Leaf faces that have since been deleted are dropped. A tracked face can
                // therefore yield true with an empty collection.
                if (!survivingFace.IsDeleted)
                {
                    survivingFaces.Add(survivingFace);
                }
            }

            survivors = Face.Wrap(survivingFaces.List);
            return true;
        }

        /// <summary>
        /// Given a <see cref="Face"/> involved in a prior <see cref="Modeler"/> operation, gets a collection of all faces
        /// that resulted from the operation on the given face.
        /// </summary>
        /// <param name="face">The <see cref="Face"/> to track.  It must have been involved in a prior modeling operation.</param>
        /// <param name="survivors">A <see cref="ICollection{Face}"/>.</param>
        /// <returns>A <see cref="bool"/> indicating whether <b>survivors</b> are identified.  False will occur if a face wasn't tracked,
        /// and a true value will be assigned to the <b>survivors</b> <see cref="ICollection{Face}"/>.</returns>
        public bool TryGetAllSurvivors(Face face, out ICollection<Face> survivors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<OblaLio.Modeler.IFace> state;
            // The lookup uses the same oldest-state table as TryGetSurvivors, so the true and
            // false cases match it exactly.
            if (!faceToOldestState.TryGetValue(face.RawSubject, out state))
            {
                return TryGetHelper.Failed(out survivors);
            }

            var survivingFaces = new OblaLio.Collections.LazyList<OblaLio.Modeler.IFace>();
            // Unlike TryGetSurvivors, deleted leaf faces are kept. The result can include faces
            // whose IsDeleted is true.
            foreach (var successor in state.UltimateSuccessors)
            {
                var survivingFace = successor.Topology;
                survivingFaces.Add(survivingFace);
            }

            survivors = Face.Wrap(survivingFaces.List);
            return true;
        }

        /// <summary>
        /// Given a <see cref="Edge"/> involved in a prior <see cref="Modeler"/> operation, gets a collection of edges
        /// that resulted from the operation on the given edge.<br/>
        /// It can be used as shown in the following code to manage the <see cref="Edge"/>s resulting from an operation.
        /// <code>
        /// var edgeHandles = Selection.Create(Window.ActiveWindow.Scene).Body.SelectMany(x =&gt; x.GetDescendants&lt;Edge&gt;()).ToList();
        /// var tracker = Tracker.Create();
        /// var webBodies = Web.Edges(GetHandles(edgeHandles), 0.1).Transfer(Window.ActiveWindow.Scene);
        /// List&lt;Edge&gt; finalEdges = [];
        /// foreach (var edge in edgeHandles.Select(x =&gt; x.GetValue()))
        /// {
        ///     tracker.TryGetSurvivors(edge, out var result);
        ///     foreach (var edge2 in result)
        ///         finalEdges.Add(edge2);
        /// }
        /// using (new ReadOnlyModeScope())
        ///     Window.ActiveWindow.ActiveContext.Selection = finalEdges.Select(x =&gt; Selection.Create(x)).ToList();
        /// </code>
        /// </summary>
        /// <param name="edge">The <see cref="Edge"/> to track.  It must have been involved in a prior modeling operation.</param>
        /// <param name="survivors">A <see cref="ICollection{Edge}"/>.</param>
        /// <returns>A <see cref="bool"/> indicating whether <b>survivors</b> are identified.  False will occur if an edge wasn't tracked,
        /// and a true value will be assigned to the <b>survivors</b> <see cref="ICollection{Edge}"/>.</returns>
        public bool TryGetSurvivors(Edge edge, out ICollection<Edge> survivors)
        {
            Argument.ObjectIsNotNull("edge", edge);
            State<OblaLio.Modeler.IEdge> state;
            // Only edges that were the input of a recorded split or merge are found. An edge that
            // appeared only as a fragment returns false.
            if (!edgeToOldestState.TryGetValue(edge.RawSubject, out state))
            {
                return TryGetHelper.Failed(out survivors);
            }

            // Logical overkill, but in practice there won't be that many edges in the ultimate successors.
            var survivingEdges = new OblaLio.Collections.LazyList<OblaLio.Modeler.IEdge>();
            foreach (var successor in state.UltimateSuccessors)
            {
                var survivingEdge = successor.Topology;
                // Leaf edges that have since been deleted are dropped, so true can come with an
                // empty collection.
                if (!survivingEdge.IsDeleted)
                {
                    survivingEdges.Add(survivingEdge);
                }
            }

            survivors = Edge.Wrap(survivingEdges.List);
            return true;
        }

        /// <summary>
        /// Given a <see cref="Face"/> that was resulted from a prior <see cref="Modeler"/> operation, gets a collection of faces
        /// that were contributors to that modeling operation.<br/>
        /// The following code is used to find the <see cref="Face"/>s that make up a <see cref="Body"/> that results from a
        /// Thicken operation.  The original <see cref="Face"/>-s can be selected on the <see cref="Body"/> and displayed. 
        /// <code>
        /// var sel = Selection.Create(Window.ActiveWindow.Scene);
        /// using var selFilter = SelectionFilter.Create(sel);
        /// selFilter.AddCommonFilter(CommonSelectionFilter.Faces);
        /// selFilter.AddFilter(new GeometrySurfaceFilter&lt;SurfacePlane&gt;());
        /// Window.ActiveWindow.ActiveContext.Selection = [Selection.Create(selFilter.PickOne("Select face", "Select a face"))];
        /// var tracker = Tracker.Create();
        /// var body = Thicken.Create(sel.Faces.ToList(), 3.0, 2.0, new Direction(0,0,1), Options.WithMergeAreaMin("Thicken", new()));
        /// if (!tracker.TryGetContributors(body, out var result))
        /// {
        ///     throw new Exception("No contributing faces");
        /// }
        /// using (new ReadOnlyModeScope())
        ///     Window.ActiveWindow.ActiveContext.Selection = [Selection.Create(Selection.Create(result.Select(x =&gt; Selection.Create(x)).ToList()))];
        /// </code>
        /// </summary>
        /// <param name="face">The <see cref="Face"/> to track.  It must have resulted from a prior modeling operation.</param>
        /// <param name="contributors">A <see cref="ICollection{Face}"/>.</param>
        /// <returns>A <see cref="bool"/> indicating whether <b>contributors</b> are identified.  False will occur if a face wasn't tracked,
        /// and a true value will be assigned to the <b>contributors</b> <see cref="ICollection{Face}"/>.</returns>
        public bool TryGetContributors(Face face, out ICollection<Face> contributors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<OblaLio.Modeler.IFace> state;
            // This looks in the newest-state table, which holds every fragment or merge result
            // recorded. An original face that was never produced by an operation is not found
            // here.
            if (!faceToNewestState.TryGetValue(Face.Unwrap("face",face), out state))
            {
                return TryGetHelper.Failed( out contributors);
            }

            var contributingFaces = new OblaLio.Collections.LazyList<OblaLio.Modeler.IFace>();
            // The walk goes back to states that have no predecessors, meaning the faces as they
            // were before the first tracked operation. Deleted status is not checked.
            foreach (var predecessor in state.UltimatePredecessors)
            {
                contributingFaces.Add(predecessor.Topology);
            }

            contributors = Face.Wrap(contributingFaces.List);
            return true;
        }

        /// <summary>
        /// Given a <see cref="Edge"/> that was resulted from a prior <see cref="Modeler"/> operation, gets a collection of edges
        /// that were contributors to that modeling operation.
        /// </summary>
        /// <param name="edge">The <see cref="Edge"/> to track.  It must have resulted from a prior modeling operation.</param>
        /// <param name="contributors">A <see cref="ICollection{Edge}"/>.</param>
        /// <returns>A <see cref="bool"/> indicating whether <b>contributors</b> are identified.  False will occur if an edge wasn't tracked,
        /// and a true value will be assigned to the <b>contributors</b> <see cref="ICollection{Edge}"/>.</returns>
        public bool TryGetContributors(Edge edge, out ICollection<Edge> contributors)
        {
            Argument.ObjectIsNotNull("edge", edge);
            State<OblaLio.Modeler.IEdge> state;
            // The edge version works the same way: only edges produced by a recorded split or
            // merge have a newest state.
            if (!edgeToNewestState.TryGetValue(Edge.Unwrap("edge", edge), out state))
            {
                return TryGetHelper.Failed(out contributors);
            }

            var contributingEdges = new OblaLio.Collections.LazyList<OblaLio.Modeler.IEdge>();
            foreach (var predecessor in state.UltimatePredecessors)
            {
                contributingEdges.Add(predecessor.Topology);
            }

            contributors = Edge.Wrap(contributingEdges.List);
            return true;
        }

        /// <summary>
        /// The oldest-state table maps each face that entered tracking as an operation input to its
        /// root state. An entry is written only when the face has no newest state yet, so a face
        /// that is already a fragment never becomes a root.
        /// </summary>
        private readonly Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IFace>> faceToOldestState =
            new Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IFace>>();
        /// <summary>
        /// The newest-state table maps each face produced by a split or merge to the state created
        /// for it. A later operation on that face chains onto this state instead of starting a new
        /// root.
        /// </summary>
        private readonly Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IFace>> faceToNewestState =
            new Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IFace>>();
        private readonly Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IEdge>> edgeToOldestState =
            new Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IEdge>>();
        private readonly Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IEdge>> edgeToNewestState =
            new Dictionary<OblaLio.Modeler.ITopology, State<OblaLio.Modeler.IEdge>>();

        internal Tracker()
        {
        }

        /// <summary>
        /// This receives the modeler's split and merge callbacks and builds one state graph per
        /// Tracker, keeping faces and edges in separate tables.
        /// </summary>
        private class ModelerTracker : OblaLio.Modeler.Tracker, OblaLio.Modeler.ISplitFaceTracker,
            OblaLio.Modeler.IMergeFaceTracker, OblaLio.Modeler.ISplitEdgeTracker,
            OblaLio.Modeler.IMergeEdgeTracker
        {
            public ModelerTracker(Tracker tracker)
                : base(true)
            {
                this.tracker = tracker;
            }

            public bool TrackSplitFace => true;

            /// <summary>
            /// A face can be split again after an earlier split. Its current newest state becomes
            /// the parent, so the chain back to the root stays connected.
            /// </summary>
            public void OnSplitFace(OblaLio.Modeler.IFace original,
                ICollection<OblaLio.Modeler.IFace> fragments)
            {
                if (!tracker.faceToNewestState.TryGetValue(original, out var previous))
                    // Not previously tracked, so this is an "original" face, so write it in the canonical 
                    // table.
                {
                    previous = new State<OblaLio.Modeler.IFace>(original);
                    tracker.faceToOldestState[original] = previous;
                }

                // The original is walked together with the fragments. Presumably it can survive as
                // one of its own pieces, and it then becomes its own successor with a fresh newest
                // state.
                foreach (var fragment in OblaLio.Collections.Walk.Over(fragments, original))
                {
                    var state = new State<OblaLio.Modeler.IFace>(fragment);
                    tracker.faceToNewestState[fragment] = state;
                    previous.AddSuccessor(state);
                    state.AddPredecessor(previous);
                }

                // This call and its empty body are compiled out unless DUMP is defined.
                DumpSplitFace(original, fragments);
            }

            [Conditional("DUMP")]
            private static void DumpSplitFace(OblaLio.Modeler.IFace original,
                ICollection<OblaLio.Modeler.IFace> fragments)
            {
                foreach (var fragment in fragments)
                {
                }
            }

            public bool TrackMergeFace => true;

            public void OnMergeFace(ICollection<OblaLio.Modeler.IFace> consumed, OblaLio.Modeler.IFace result)
            {
                // One state stands for the merge result, and every consumed face becomes its
                // predecessor.
                var state = new State<OblaLio.Modeler.IFace>(result);
                foreach (var artifact in OblaLio.Collections.Walk.Over(consumed, result))
                {
                    // A consumed face with no history gets a new root, so contributor queries on
                    // the result reach back to it.
                    if (!tracker.faceToNewestState.TryGetValue(artifact, out var previous))
                    {
                        previous = new State<OblaLio.Modeler.IFace>(artifact);
                        tracker.faceToOldestState[artifact] = previous;
                    }

                    previous.AddSuccessor(state);
                    state.AddPredecessor(previous);
                }

                // The result's newest state is written after the loop. If the result also appears
                // in consumed, the loop links it to its older state first.
                tracker.faceToNewestState[result] = state;
                DumpMergeFace(consumed, result);
            }

            [Conditional("DUMP")]
            private static void DumpMergeFace(ICollection<OblaLio.Modeler.IFace> consumed,
                OblaLio.Modeler.IFace result)
            {
                foreach (var item in consumed)
                {
                }
            }

            public bool TrackSplitEdge => true;

            public void OnSplitEdge(OblaLio.Modeler.IEdge original,
                ICollection<OblaLio.Modeler.IEdge> fragments)
            {
                if (!tracker.edgeToNewestState.TryGetValue(original, out var state))
                    // Not previously tracked, so this is an "original" edge, so write it in the canonical 
                    // table.
                {
                    // The edge version mirrors OnSplitFace: a previously unseen edge becomes a
                    // root in the oldest-state table.
                    tracker.edgeToOldestState[original] = state = new State<OblaLio.Modeler.IEdge>(original);
                }

                // The original is walked along with the fragments, the same as for faces.
                foreach (var fragment in OblaLio.Collections.Walk.Over(fragments, original))
                {
                    var successor = new State<OblaLio.Modeler.IEdge>(fragment);
                    tracker.edgeToNewestState[fragment] = successor;
                    state.AddSuccessor(successor);
                    successor.AddPredecessor(state);
                }

                DumpSplitEdge(original, fragments);
            }

            [Conditional("DUMP")]
            private static void DumpSplitEdge(OblaLio.Modeler.IEdge original,
                ICollection<OblaLio.Modeler.IEdge> fragments)
            {
                foreach (var fragment in fragments)
                {
                }
            }

            public bool TrackMergeEdge => true;

            public void OnMergeEdge(ICollection<OblaLio.Modeler.IEdge> consumed, OblaLio.Modeler.IEdge result)
            {
                var state = new State<OblaLio.Modeler.IEdge>(result);
                foreach (var artifact in OblaLio.Collections.Walk.Over(consumed, result))
                {
                    if (!tracker.edgeToNewestState.TryGetValue(artifact, out var previous))
                    {
                        tracker.edgeToOldestState[artifact] = previous = new State<OblaLio.Modeler.IEdge>(artifact);
                    }

                    previous.AddSuccessor(state);
                    state.AddPredecessor(previous);
                }

                // The result's newest state is written after the loop, the same as in OnMergeFace.
                tracker.edgeToNewestState[result] = state;
                DumpMergeEdge(consumed, result);
            }

            [Conditional("DUMP")]
            private static void DumpMergeEdge(ICollection<OblaLio.Modeler.IEdge> consumed,
                OblaLio.Modeler.IEdge result)
            {
                foreach (var item in consumed)
                {
                }
            }

            private readonly Tracker tracker;
        }

        private ModelerTracker tracker;

        /// <summary>
        /// This initialization is lazy and has no locking, so concurrent first calls could create
        /// more than one factory.
        /// </summary>
        private static TrackerStatic Static => factory ?? (factory = SingleCall.Create<TrackerStatic>());

        /// <summary>
        /// The modeler-side tracker is created on the first request and reused after that, so every
        /// recorded operation feeds the same tables.
        /// </summary>
        internal OblaLio.Modeler.ITracker InternalTracker => tracker ?? (tracker = new ModelerTracker(this));
    }
}
