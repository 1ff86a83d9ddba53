using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The bodies of a document as the session last saw them, to tell the body manager what changed
    /// since it last asked: bodies added, removed, changed (a new update state) and moved to another
    /// parent (with their old parents). One a document, made (with its first view of the bodies)
    /// when first asked for; InvalidateSimulation is set on that first hand-out only, as there is
    /// nothing earlier to compare with and the caller makes a full pass.
    /// </summary>
    internal class UpdateBodyManager
    {
        static readonly Dictionary<IDocument, UpdateBodyManager> managers = new Dictionary<IDocument, UpdateBodyManager>();

        readonly IDocument document;
        Dictionary<IEvaluation, Pair<IUpdateState, IEvaluation>> trackedBodies;

        UpdateBodyManager(IDocument document)
        {
            this.document = document;
            trackedBodies = GetBodies();
        }

        /// <summary>
        /// False only for no document.
        /// </summary>
        public static bool TryGetUpdateBodyManager(IDocument document, out UpdateBodyManager updateManager)
        {
            updateManager = null;
            if (document == null)
                return false;
            lock (managers)
            {
                bool created = false;
                if (!managers.TryGetValue(document, out updateManager))
                {
                    updateManager = new UpdateBodyManager(document);
                    managers.Add(document, updateManager);
                    created = true;
                }
                updateManager.InvalidateSimulation = created;
            }
            return true;
        }

        /// <summary>
        /// Set when the manager was just made: it has no earlier view of the bodies to report changes against.
        /// </summary>
        public bool InvalidateSimulation { get; private set; }

        /// <summary>
        /// The changes since the last call (since the manager was made, for the first); each change
        /// is reported once. oldParentEvals holds the old parent of each moved body, in order.
        /// </summary>
        public void GetChanges(out List<IEvaluation> addedBodies, out List<IEvaluation> removedBodies, out List<IEvaluation> changedBodies,
            out List<IEvaluation> movedBodies, out List<IEvaluation> oldParentEvals)
        {
            addedBodies = new List<IEvaluation>();
            removedBodies = new List<IEvaluation>();
            changedBodies = new List<IEvaluation>();
            movedBodies = new List<IEvaluation>();
            oldParentEvals = new List<IEvaluation>();

            Dictionary<IEvaluation, Pair<IUpdateState, IEvaluation>> currentBodies = GetBodies();
            foreach (var current in currentBodies)
            {
                Pair<IUpdateState, IEvaluation> tracked;
                if (!trackedBodies.TryGetValue(current.Key, out tracked))
                {
                    addedBodies.Add(current.Key);
                    continue;
                }
                if (tracked.Second != current.Value.Second)
                {
                    movedBodies.Add(current.Key);
                    oldParentEvals.Add(tracked.Second);
                }
                if (tracked.First != current.Value.First)
                    changedBodies.Add(current.Key);
            }
            foreach (IEvaluation body in trackedBodies.Keys)
            {
                if (!currentBodies.ContainsKey(body))
                    removedBodies.Add(body);
            }

            trackedBodies = currentBodies;
        }

        /// <summary>
        /// Every body of the document, solid and fluid, with its update state and parent.
        /// </summary>
        Dictionary<IEvaluation, Pair<IUpdateState, IEvaluation>> GetBodies()
        {
            var bodies = new Dictionary<IEvaluation, Pair<IUpdateState, IEvaluation>>();
            foreach (bool isFluid in new[] { false, true })
            {
                foreach (IEvaluation body in BodyManagerHelper.GetAllBodyEvals(document, isFluid))
                {
                    if (!bodies.ContainsKey(body))
                        bodies.Add(body, new Pair<IUpdateState, IEvaluation>(body.UpdateState, body.Parent));
                }
            }
            return bodies;
        }
    }
}
