using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using OblaLio.Modeler;
using System.Collections.Generic;
using System.Diagnostics;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Tracks the evolution of topological entities during an operation execution. This class can
    /// be used to find relationships between old and new versions of faces and edges that might
    /// have changed between the start and the end of an operation.
    /// </summary>
    /// <remarks>
    /// <para>
    /// If you have a reference to a face or an edge that was modified during an operation, then
    /// you can call corresponding TryGet methods to obtain references to the new versions of the
    /// faces or edges.
    /// </para>
    /// <para>
    /// There are two kinds of evolutions being tracked: Each face/edge can have "survivors" and
    /// "contributors". Knowledge about the survivors of a face/edge is used to enable adjustment
    /// of MidSurfaces, DesignFeatures, construction objects, and the other topological entities,
    /// so properties and constraints can be migrated from design faces/edges to nominal ones.
    /// The model is basically as follows: A face/edge can stay the same during an operation, it
    /// can be changed into one or many faces/edges, or it can be deleted. So TryGetSurvivors
    /// checks the state that have been created from a specific face/edge (which will also take the
    /// partial relationships into consideration).
    /// </para>
    /// <para>
    /// Information about the contributors of a face/edge can be used when you need to understand
    /// how a topological entity came to be. For example, in order to recreate a MidSurface based
    /// on the consumption of two other MidSurfaces, information about the original MidSurfaces is
    /// needed to recalculate the resulting one. TryGetContributors checks the state that a
    /// face/edge has had by tracing the origins of the topological entities the operation caused
    /// changes in.
    /// </para>
    /// </remarks>
    public class Tracker : RemoteObject
    {
        /// <summary>
        /// Create a new tracker. A newly created tracker should always be installed using
        /// <see cref="BodyOperation.Execute"/>. To track the changes made by a human user, install it using
        /// <see cref="OblaLio.Api.V23.DocumentClass.InstallTracker"/>.
        /// </summary>
        /// <returns>A newly created tracker.</returns>
        public static Tracker Create()
        {
            return Static.Create();
        }

        /// <summary>
        /// Determines whether any survivors are found for the chosen <paramref name="face"/>.
        /// </summary>
        /// <remarks>
        /// None of the survivors returned will be deleted at the current state of operation execution.
        /// So if no survivors can be resolved, the face in question has been deleted at the moment.
        /// </remarks>
        /// <param name="face">The face whose survivors are being inquired.</param>
        /// <param name="survivors">
        /// The survivors of the chosen face, if any.
        /// </param>
        /// <returns>True if any survivors were found. False otherwise.</returns>
        public bool TryGetSurvivors(Face face, out ICollection<Face> survivors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<IFace> state;
            // Survivors are keyed by the oldest state, so a face that was never split or merged
            // during the tracked operation has no entry and the call fails rather than returning
            // the face itself.
            if (!faceToOldestState.TryGetValue(face.RawSubject, out state))
                return TryGetHelper.Failed(out survivors);

            LazyList<IFace> found = new LazyList<IFace>();
            // UltimateSuccessors walks to the leaves of the state graph, so intermediate fragments
            // that were themselves split again are skipped and only the final fragments are
            // reported.
            foreach (State<IFace> s in state.UltimateSuccessors)
            {
                IFace sface = s.Topology;
                // A leaf may still have been deleted after its creation; filtering here lets an
                // empty result with a true return mean that every descendant is gone.
                if (!sface.IsDeleted)
                    found.Add(sface);
            }
            survivors = Face.Wrap(found.List);
            return true;
        }

        /// <summary>
        /// Determines whether any survivors are found for the chosen <paramref name="face"/>.
        /// </summary>
        /// <remarks>
        /// Unlike <see cref="TryGetSurvivors(Face, out ICollection{Face})"/>, survivors that are deleted
        /// at the current state of operation execution are included as well.
        /// </remarks>
        /// <param name="face">The face whose survivors are being inquired.</param>
        /// <param name="survivors">
        /// The survivors of the chosen face, if any.
        /// </param>
        /// <returns>True if any survivors were found. False otherwise.</returns>
        public bool TryGetAllSurvivors(Face face, out ICollection<Face> survivors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<IFace> state;
            // Same lookup as TryGetSurvivors, but deleted leaves are kept below, so the result can
            // contain faces that no longer exist in the body.
            if (!faceToOldestState.TryGetValue(face.RawSubject, out state))
                return TryGetHelper.Failed(out survivors);

            LazyList<IFace> found = new LazyList<IFace>();
            foreach (State<IFace> s in state.UltimateSuccessors)
            {
                IFace sface = s.Topology;
                found.Add(sface);
            }
            survivors = Face.Wrap(found.List);
            return true;
        }

        /// <summary>
        /// Determines whether any survivors are found for the chosen <paramref name="edge"/>.
        /// </summary>
        /// <remarks>
        /// None of the survivors returned will be deleted at the current state of operation execution.
        /// So if no survivors can be resolved, the edge in question has been deleted at the moment.
        /// </remarks>
        /// <param name="edge">The edge whose survivors are being inquired.</param>
        /// <param name="survivors">
        /// The survivors of the chosen edge, if any.
        /// </param>
        /// <returns>True if any survivors were found. False otherwise.</returns>
        public bool TryGetSurvivors(Edge edge, out ICollection<Edge> survivors)
        {
            Argument.ObjectIsNotNull("edge", edge);
            State<IEdge> state;
            // Edges use their own pair of dictionaries, so a face and an edge never share state
            // even if both came from one operation.
            if (!edgeToOldestState.TryGetValue(edge.RawSubject, out state))
                return TryGetHelper.Failed(out survivors);

            LazyList<IEdge> found = new LazyList<IEdge>();
            foreach (State<IEdge> s in state.UltimateSuccessors)
            {
                IEdge sedge = s.Topology;
                if (!sedge.IsDeleted)
                    found.Add(sedge);
            }
            survivors = Edge.Wrap(found.List);
            return true;
        }

        /// <summary>
        /// Determines whether any contributors are found for the chosen <paramref name="face"/>.
        /// </summary>
        /// <param name="face">The face whose contributors are being inquired.</param>
        /// <param name="contributors">
        /// The contributors of the chosen face, if any.
        /// </param>
        /// <returns>True if any contributors were found. False otherwise.</returns>
        public bool TryGetContributors(Face face, out ICollection<Face> contributors)
        {
            Argument.ObjectIsNotNull("face", face);
            State<IFace> state;
            // Contributors are looked up by the newest state, so only a face created by a tracked
            // split or merge is found; an untouched face gives false.
            if (!faceToNewestState.TryGetValue(Face.Unwrap("face", face), out state))
                return TryGetHelper.Failed(out contributors);

            LazyList<IFace> found = new LazyList<IFace>();
            // UltimatePredecessors walks back to the roots, so a face made by merging fragments of
            // an earlier split reports the original face rather than the fragments.
            foreach (State<IFace> contrib in state.UltimatePredecessors)
                found.Add(contrib.Topology);
            contributors = Face.Wrap(found.List);
            return true;
        }

        /// <summary>
        /// Determines whether any contributors are found for the chosen <paramref name="edge"/>.
        /// </summary>
        /// <param name="edge">The edge whose contributors are being inquired.</param>
        /// <param name="contributors">
        /// The contributors of the chosen edge, if any.
        /// </param>
        /// <returns>True if any contributors were found. False otherwise.</returns>
        public bool TryGetContributors(Edge edge, out ICollection<Edge> contributors)
        {
            Argument.ObjectIsNotNull("edge", edge);
            State<IEdge> state;
            // Edge counterpart of the face lookup above: only edges produced by a tracked split or
            // merge have a newest state.
            if (!edgeToNewestState.TryGetValue(Edge.Unwrap("edge", edge), out state))
                return TryGetHelper.Failed(out contributors);

            LazyList<IEdge> found = new LazyList<IEdge>();
            foreach (State<IEdge> contrib in state.UltimatePredecessors)
                found.Add(contrib.Topology);
            contributors = Edge.Wrap(found.List);
            return true;
        }

        #region Implementation

        internal Tracker() { }

        private static TrackerStatic factory;
        private static TrackerStatic Static
        {
            // The factory is created lazily on first use and then reused; concurrent first calls
            // may each create one, since there is no lock.
            get { return factory ?? (factory = SingleCall.Create<TrackerStatic>()); }
        }

        internal ITracker InternalTracker
        {
            // The modeller-side tracker is created on first access and then reused, so every
            // callback for this Tracker feeds the same four dictionaries.
            get { return this.tracker ?? (this.tracker = new ModelerTracker(this)); }
        }

        private class ModelerTracker : OblaLio.Modeler.Tracker, ISplitFaceTracker, IMergeFaceTracker, ISplitEdgeTracker, IMergeEdgeTracker
        {
            private readonly Tracker tracker;
            /// <summary>
            /// Passes true to the base modeller tracker; what that flag selects is defined by the
            /// base class.
            /// </summary>
            public ModelerTracker(Tracker tracker) : base(true)
            {
                this.tracker = tracker;
            }

            #region Separation Operations

            public bool TrackSplitFace
            {
                get { return true; }
            }

            public void OnSplitFace(IFace original, ICollection<IFace> fragments)
            {
                State<IFace> state;
                // If the original was itself produced by an earlier split or merge, its existing
                // newest state is extended, which chains the history. Otherwise it is seen for the
                // first time and recorded as an oldest state.
                if (!tracker.faceToNewestState.TryGetValue(original, out state))
                    tracker.faceToOldestState[original] = state = new State<IFace>(original);
                // Walk.Over is given the original as well, so the original may appear among its
                // own fragments when it keeps its identity, giving it a fresh newest state linked
                // to the old one.
                foreach (IFace fragment in Walk.Over(fragments, original))
                {
                    State<IFace> created = new State<IFace>(fragment);
                    // Overwrites any earlier newest state for the fragment, so contributor lookups
                    // always start from the latest change.
                    tracker.faceToNewestState[fragment] = created;
                    // Links go both ways, so survivor lookups can walk forward and contributor
                    // lookups backward through the same graph.
                    state.AddSuccessor(created);
                    created.AddPredecessor(state);
                }

                DumpSplitFace(original, fragments);
            }

            [Conditional("DUMP")]
            private static void DumpSplitFace(IFace original, ICollection<IFace> fragments)
            {
                Dump.WriteLine("SplitFace {0}", original.DebugToString());
                foreach (IFace frag in fragments)
                    Dump.WriteLine("    {0}", frag.DebugToString());
                Dump.WriteLine("");
            }

            #endregion

            #region Merging Operations

            public bool TrackMergeFace
            {
                get { return true; }
            }

            public void OnMergeFace(ICollection<IFace> consumed, IFace result)
            {
                // One state is shared by all consumed faces, so their survivor sets converge on
                // the single result.
                State<IFace> created = new State<IFace>(result);
                // Result is included in the walk, so a consumed face that survives as the result
                // is linked from its previous state too.
                foreach (IFace con in Walk.Over(consumed, result))
                {
                    State<IFace> state;
                    if (!tracker.faceToNewestState.TryGetValue(con, out state))
                        tracker.faceToOldestState[con] = state = new State<IFace>(con);
                    state.AddSuccessor(created);
                    created.AddPredecessor(state);
                }
                // Set after the loop, so the lookups for the consumed faces above still see the
                // result's previous newest state if it was among them.
                tracker.faceToNewestState[result] = created;

                DumpMergeFace(consumed, result);
            }

            [Conditional("DUMP")]
            private static void DumpMergeFace(ICollection<IFace> consumed, IFace result)
            {
                Dump.WriteLine("MergeFace {0}", result.DebugToString());
                foreach (IFace consumed_ in consumed)
                    Dump.WriteLine("    {0}", consumed_.DebugToString());
                Dump.WriteLine("");
            }

            #endregion

            #region Separation Operations

            public bool TrackSplitEdge
            {
                get { return true; }
            }

            public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
            {
                State<IEdge> state;
                // Same chaining rule as for faces: reuse the newest state if the edge was already
                // produced earlier, otherwise start a new oldest state.
                if (!tracker.edgeToNewestState.TryGetValue(original, out state))
                    tracker.edgeToOldestState[original] = state = new State<IEdge>(original);
                foreach (IEdge fragment in Walk.Over(fragments, original))
                {
                    State<IEdge> created = new State<IEdge>(fragment);
                    tracker.edgeToNewestState[fragment] = created;
                    state.AddSuccessor(created);
                    created.AddPredecessor(state);
                }

                DumpSplitEdge(original, fragments);
            }

            [Conditional("DUMP")]
            private static void DumpSplitEdge(IEdge original, ICollection<IEdge> fragments)
            {
                Dump.WriteLine("SplitEdge {0}", original.DebugToString());
                foreach (IEdge frag in fragments)
                    Dump.WriteLine("    {0}", frag.DebugToString());
                Dump.WriteLine("");
            }

            #endregion

            #region Merging Operations

            public bool TrackMergeEdge
            {
                get { return true; }
            }

            public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
            {
                // All consumed edges share this one created state, just as merged faces do.
                State<IEdge> created = new State<IEdge>(result);
                foreach (IEdge con in Walk.Over(consumed, result))
                {
                    State<IEdge> state;
                    if (!tracker.edgeToNewestState.TryGetValue(con, out state))
                        tracker.edgeToOldestState[con] = state = new State<IEdge>(con);
                    state.AddSuccessor(created);
                    created.AddPredecessor(state);
                }
                // Assigned after the loop, for the same reason as in OnMergeFace.
                tracker.edgeToNewestState[result] = created;

                DumpMergeEdge(consumed, result);
            }

            [Conditional("DUMP")]
            private static void DumpMergeEdge(ICollection<IEdge> consumed, IEdge result)
            {
                Dump.WriteLine("MergeEdge {0}", result.DebugToString());
                foreach (IEdge consumed_ in consumed)
                    Dump.WriteLine("    {0}", consumed_.DebugToString());
                Dump.WriteLine("");
            }

            #endregion
        }

        private ModelerTracker tracker;
        /// <summary>
        /// Oldest maps hold the first state of an entity seen during tracking (survivor lookups);
        /// newest maps hold its latest state (contributor lookups).
        /// </summary>
        private readonly Dictionary<ITopology, State<IFace>> faceToOldestState = new Dictionary<ITopology, State<IFace>>();
        private readonly Dictionary<ITopology, State<IFace>> faceToNewestState = new Dictionary<ITopology, State<IFace>>();
        private readonly Dictionary<ITopology, State<IEdge>> edgeToOldestState = new Dictionary<ITopology, State<IEdge>>();
        private readonly Dictionary<ITopology, State<IEdge>> edgeToNewestState = new Dictionary<ITopology, State<IEdge>>();

        #endregion
    }
}

namespace OblaLio.Api.V23.Modeler
{
    /// <private/>
    internal class State<TTopology> where TTopology : class, ITopology
    {
        public State(TTopology topy)
        {
            this.topy = topy;
        }

        public TTopology Topology
        {
            get { return topy; }
        }

        public void AddPredecessor(State<TTopology> predecessor)
        {
            this.predecessors.Add(predecessor);
        }

        public void AddSuccessor(State<TTopology> successor)
        {
            this.successors.Add(successor);
        }

        public ICollection<State<TTopology>> UltimatePredecessors
        {
            get
            {
                // With no predecessors the state is its own root, so the result holds this state
                // alone and is never empty.
                if (predecessors.Count == 0)
                    return CollectionHelper.Collection(this);

                // The done set stops revisits where paths join, for example a split whose
                // fragments are later merged back, so each root is gathered once.
                Set<State<TTopology>> done = new Set<State<TTopology>>();
                List<State<TTopology>> states = new List<State<TTopology>>();
                GatherPredecessors(done, states);
                return states;
            }
        }

        private void GatherPredecessors(Set<State<TTopology>> done, List<State<TTopology>> states)
        {
            if (done.Contains(this))
                return;
            done.Add(this);
            if (predecessors.Count == 0)
            {
                CollectionHelper.AddAssertUnique(states, this);
                return;
            }

            foreach (State<TTopology> state in predecessors)
                state.GatherPredecessors(done, states);
        }

        public ICollection<State<TTopology>> UltimateSuccessors
        {
            get
            {
                // A state with no successors is its own leaf, so survivors of an unchanged entity
                // are the entity itself.
                if (successors.Count == 0)
                    return CollectionHelper.Collection(this);

                Set<State<TTopology>> done = new Set<State<TTopology>>();
                List<State<TTopology>> states = new List<State<TTopology>>();
                GatherSuccessors(done, states);
                return states;
            }
        }

        private void GatherSuccessors(Set<State<TTopology>> done, List<State<TTopology>> states)
        {
            if (done.Contains(this))
                return;
            done.Add(this);
            if (successors.Count == 0)
            {
                CollectionHelper.AddAssertUnique(states, this);
                return;
            }

            foreach (State<TTopology> state in successors)
                state.GatherSuccessors(done, states);
        }

        private readonly TTopology topy;
        /// <summary>
        /// Lazy lists are assumed to allocate on first Add; Count is read before any Add, so Count
        /// must work while the list is empty.
        /// </summary>
        private LazyList<State<TTopology>> predecessors;
        private LazyList<State<TTopology>> successors;
    }
}

namespace OblaLio.Api.V23.Modeler
{
    internal class TrackerStatic : RemoteStatic
    {
        public new Tracker Create()
        {
            return new Tracker();
        }
    }
}
