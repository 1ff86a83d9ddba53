using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// This tracker tracks any Copy events that happen in the entity tracking.
    /// It collects all copies which happen and then combines them into a single
    /// split event. If any other entity events happen, then it will combine
    /// the collected copies on those events.
    /// </summary>
    public class CopyToSplitConvertingTracker : BufferedTracker
    {
        /// <summary>
        /// Maps each source edge to every copy made of it, so that on flush all copies of one edge
        /// are reported as one split.
        /// </summary>
        readonly MultiValueDictionary<IEdge, IEdge> edgesToCopiedEdges;
        readonly MultiValueDictionary<IFace, IFace> facesToCopiedFaces;
        /// <summary>
        /// Holds the copy targets, so the CreateEdge events for them can be suppressed in
        /// ShouldApplyEvent.
        /// </summary>
        readonly Set<IEdge> copiedEdges;
        readonly Set<IFace> copiedFaces;

        /// <summary>
        /// The copies are reported to the given tracker as splits.
        /// </summary>
        public CopyToSplitConvertingTracker(ITracker tracker) : base(tracker)
        {
            edgesToCopiedEdges = new MultiValueDictionary<IEdge, IEdge>();
            facesToCopiedFaces = new MultiValueDictionary<IFace, IFace>();
            copiedEdges = new Set<IEdge>();
            copiedFaces = new Set<IFace>();
        }

        /// <inheritdoc />
        public override bool TrackCopyEdge { get { return TrackSplitEdge; } }
        /// <inheritdoc />
        public override void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
        {
            // Copies are gathered only when the parent wants split events, since they are only
            // ever reported as splits.
            if (TrackSplitEdge)
            {
                edgesToCopiedEdges.Add(oldEdge, newEdge);
                copiedEdges.Add(newEdge);
            }
        }

        /// <inheritdoc />
        public override bool TrackCopyFace { get { return TrackSplitFace; } }
        /// <inheritdoc />
        public override void OnCopyFace(IFace oldFace, IFace newFace)
        {
            if (TrackSplitFace)
            {
                facesToCopiedFaces.Add(oldFace, newFace);
                copiedFaces.Add(newFace);
            }
        }

        /// <summary>
        /// Determines whether the specified TrackerEvent should be applied.
        /// </summary>
        /// <param name="trackerEvent">The TrackerEvent.</param>
        /// <returns>true of the event should be applied; otherwise, false.</returns>
        protected override bool ShouldApplyEvent(TrackerEvent trackerEvent)
        {
            if (!base.ShouldApplyEvent(trackerEvent)) return false;

            //Do not apply any CreateFace event if the face was copied.
            CreateFaceEvent createFaceEvent = trackerEvent as CreateFaceEvent;
            // A copied face is reported as a split fragment on flush, so passing its create event
            // on as well would announce the same face twice.
            if (createFaceEvent != null && copiedFaces.Contains(createFaceEvent.Face)) return false; 

            //Do not apply any CreateEdge event if the edge was copied.
            CreateEdgeEvent createEdgeEvent = trackerEvent as CreateEdgeEvent;
            if (createEdgeEvent != null && copiedEdges.Contains(createEdgeEvent.Edge)) return false;

            return true;
        }

        /// <summary>
        /// Try to get the copied edge.
        /// </summary>
        /// <param name="oldEdge">The old edge.</param>
        /// <param name="copiedEdges">The copied edges (null if could not find result).</param>
        /// <returns>true if correctly found a new edge; otherwise false.</returns>
        public bool TryGetCopiedEdges(IEdge oldEdge, out ICollection<IEdge> copiedEdges)
        {
            copiedEdges = null;
            // The out value stays null when the edge was never copied, and the return value
            // reflects that.
            if (edgesToCopiedEdges.ContainsKey(oldEdge))
                copiedEdges = edgesToCopiedEdges.GetValues(oldEdge);

            return copiedEdges != null;
        }

        /// <summary>
        /// Try to get the copied face.
        /// </summary>
        /// <param name="oldFace">The old face.</param>
        /// <param name="copiedFaces">The copied faces (null if could not find result).</param>
        /// <returns>true if correctly found a new face; otherwise false.</returns>
        public bool TryGetCopiedFaces(IFace oldFace, out ICollection<IFace> copiedFaces)
        {
            copiedFaces = null;
            if (facesToCopiedFaces.ContainsKey(oldFace))
                copiedFaces = facesToCopiedFaces.GetValues(oldFace);
            
            return copiedFaces != null;
        }

        /// <summary>
        /// Apply and clear the event queue.
        /// </summary>
        public override void Flush()
        {
            // Splits are raised before base.Flush, so they are queued ahead of the buffered events
            // that are then applied.
            foreach (var item in edgesToCopiedEdges.Keys)
                OnSplitEdge(item, edgesToCopiedEdges.GetValues(item));
            foreach (var item in facesToCopiedFaces.Keys)
                OnSplitFace(item, facesToCopiedFaces.GetValues(item));

            base.Flush();
            // The maps are cleared only after the flush, so no copy is reported twice across
            // flushes.
            edgesToCopiedEdges.Clear();
            facesToCopiedFaces.Clear();
            copiedEdges.Clear();
            copiedFaces.Clear();
        }
    }
}
