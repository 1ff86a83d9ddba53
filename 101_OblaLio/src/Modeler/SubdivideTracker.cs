using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Tracks attributed necessary for performing subdivide.
    /// </summary>
    public class SubdivideTracker : ISplitFaceTracker, ISplitEdgeTracker, ICreateEdgeTracker
    {
        #region Private Fields

        /// <summary>
        /// Fragments are kept per original, including fragments deleted later; only NewFaces
        /// filters out deleted ones.
        /// </summary>
        private MultiValueDictionary<IEdge, IEdge> splitEdges;
        private MultiValueDictionary<IFace, IFace> splitFaces;
        private Set<IFace> newFaces;
        private Set<IEdge> newEdges;
        /// <summary>
        /// Set by Cancel; the collected data is then dropped when tracking stops.
        /// </summary>
        private bool canceled;

        #endregion

        /// <summary>
        /// Gets the new faces.
        /// </summary>
        public Set<IFace> NewFaces
        {
            get
            {
                return newFaces;
            }
        }

        /// <summary>
        /// Gets the new edges.
        /// </summary>
        public Set<IEdge> NewEdges
        {
            get
            {
                return newEdges;
            }
        }

        /// <summary>
        /// Gets the split edges.
        /// </summary>
        public MultiValueDictionary<IEdge, IEdge> SplitEdges
        {
            get
            {
                return splitEdges;
            }
        }

        /// <summary>
        /// Gets the split faces.
        /// </summary>
        public MultiValueDictionary<IFace, IFace> SplitFaces
        {
            get
            {
                return splitFaces;
            }
        }

        #region Private Methods

        /// <summary>
        /// Clears everything, so each Start begins with empty results.
        /// </summary>
        private void Initialize()
        {
            canceled = false;
            splitEdges.Clear();
            splitFaces.Clear();
            newFaces.Clear();
            newEdges.Clear();
        }

        #endregion

        #region ISplitFaceTracker Members

        /// <summary>
        /// Returns true if the tracker wants to receive split face events.
        /// </summary>
        public bool TrackSplitFace
        {
            get { return true; }
        }

        /// <summary>
        /// Called by a body when a face is split into one or more new faces.
        /// </summary>
        /// <param name="original">Original face that was split.</param>
        /// <param name="fragments">Fragment faces.</param>
        public void OnSplitFace(IFace original, System.Collections.Generic.ICollection<IFace> fragments)
        {
            foreach (IFace fragment in fragments)
            {
                // Fragments that are already deleted are not counted as new faces.
                if (!fragment.IsDeleted)
                    newFaces.Add(fragment);
            }
            splitFaces.AddRange(original, fragments);
        }

        #endregion

        #region ISplitEdgeTracker Members

        /// <summary>
        /// Returns true if the tracker wants to receive split edge events.
        /// </summary>
        public bool TrackSplitEdge
        {
            get { return true; }
        }

        /// <summary>
        /// Called by a body when an edge is split into one or more new edges.
        /// </summary>
        /// <param name="original">Original edge that was split.</param>
        /// <param name="fragments">Fragment edges.</param>
        public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
        {
            splitEdges.AddRange(original, fragments);
        }

        #endregion

        #region ICreateEdgeTracker Members

        /// <summary>
        /// Returns true if the tracker wants to receive create edge events.
        /// </summary>
        public bool TrackCreateEdge
        {
            get { return true; }
        }

        /// <summary>
        /// Called by a body when an edge is created.
        /// </summary>
        /// <param name="newEdge">The newly created edge.</param>
        public void OnCreateEdge(IEdge newEdge)
        {
            newEdges.Add(newEdge);
        }

        #endregion

        #region ITracker Members

        /// <summary>
        /// Gets this instance as an ITracker.
        /// </summary>
        protected ITracker ITracker
        {
            get { return this; }
        }

        /// <summary>
        /// Returns true if the tracker wants to receive every event. Return false to have only TrackerEvents sent.
        /// </summary>
        public bool WantRawEvents
        {
            // False means only TrackerEvents are delivered.
            get { return false; }
        }

        void ITracker.Start(IModeler modeler)
        {
            this.Initialize();
        }

        void ITracker.Stop(IModeler modeler)
        {
            // Without a cancel, the results survive Stop so callers can read them afterwards.
            if (canceled)
            {
                Initialize();
            }
        }

        /// <summary>
        /// Cancel and reset the Subdivide Tracker
        /// </summary>
        public void Cancel()
        {
            canceled = true;
        }
        #endregion
    }

}
