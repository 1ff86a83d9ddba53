/*
 * Records, for each face or edge fragment produced by a split, the pre-split entity it ultimately
 * came from. The constructor options decide which of the two maps exist, and the OnSplit handlers
 * fill them. The getter properties expose each map, or a shared empty dictionary when that kind is
 * not tracked. Start, Stop and Cancel do nothing.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class SplitTracker : ISplitFaceTracker, ITracker, ISplitEdgeTracker
    {
        TrackerOptions trackOptions;

        Dictionary<IFace, IFace> faceFragmentToOriginal;
        Dictionary<IEdge, IEdge> edgeFragmentToOriginal;

        /// <summary>
        /// A fragment map is kept only for the kinds the options track.
        /// </summary>
        /// <summary>
        /// A tracker that keeps no fragment map (TrackerOptions.None).
        /// </summary>
        public SplitTracker()
            : this(TrackerOptions.None)
        {
        }

        public SplitTracker(TrackerOptions options)
        {
            trackOptions = options;
            // OnSplitFace uses this map without a null check; with TrackFaces clear the map stays
            // null.
            if ((options & TrackerOptions.TrackFaces) != 0)
                faceFragmentToOriginal = new Dictionary<IFace, IFace>();
            if ((options & TrackerOptions.TrackEdges) != 0)
                edgeFragmentToOriginal = new Dictionary<IEdge, IEdge>();
        }
        public IDictionary<IFace, IFace> FaceFragmentToOriginal
        {
            get
            {
                if (faceFragmentToOriginal != null)
                    return faceFragmentToOriginal;
                // An untracked kind yields the shared empty dictionary, never null.
                return Collections.EmptyDictionary<IFace, IFace>.Default;
            }
        }
        public IDictionary<IEdge, IEdge> EdgeFragmentToOriginal
        {
            get
            {
                if (edgeFragmentToOriginal != null)
                    return edgeFragmentToOriginal;
                return Collections.EmptyDictionary<IEdge, IEdge>.Default;
            }
        }
        public bool TrackSplitFace { get { return ((trackOptions & TrackerOptions.TrackFaces) != 0); } }
        public void OnSplitFace(IFace original, ICollection<IFace> fragments)
        {
            // A fragment that is split again is resolved to its root. For example, A splits into B
            // and C, giving B→A and C→A; then B splits into D and E, and the lookup finds B→A, so
            // D and E map to A. B's own entry stays, and a repeated fragment is simply
            // overwritten.
            if (faceFragmentToOriginal.TryGetValue(original, out IFace orig))
                original = orig;
            foreach (IFace splitFace in fragments)
                faceFragmentToOriginal[splitFace] = original;
        }
        public bool TrackSplitEdge { get { return ((trackOptions & TrackerOptions.TrackEdges) != 0); } }
        public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            // Same root resolution as OnSplitFace, applied to edges.
            if (edgeFragmentToOriginal.TryGetValue(original, out IEdge orig))
                original = orig;
            foreach (IEdge splitEdge in fragments)
                edgeFragmentToOriginal[splitEdge] = original;
        }
        public bool WantRawEvents { get { return false; } }
        void ITracker.Start(IModeler modeler) { }
        void ITracker.Stop(IModeler modeler) { }
        void ITracker.Cancel() { }
    }
}
