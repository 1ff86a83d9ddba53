using System;
using SCC = OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Gathers the faces a blend creates, together with the pieces split from them.
    /// </summary>
    internal class BlendFaceTracker : OblaLio.Modeler.Tracker, OblaLio.Modeler.ICreateFaceTracker, OblaLio.Modeler.ISplitFaceTracker
    {
        public bool TrackCreateFace
        {
            get { return true; }
        }

        public void OnCreateFace(OblaLio.Modeler.IFace face)
        {
            // Every face created while this tracker is active is counted as a blend face.
            this.BlendFaces.Add(face);
        }

        public bool TrackSplitFace
        {
            get { return true; }
        }

        public void OnSplitFace(OblaLio.Modeler.IFace original, System.Collections.Generic.ICollection<OblaLio.Modeler.IFace> fragments)
        {
            // Only pieces of faces already tracked are added, so splits of other faces are
            // ignored.
            if (this.BlendFaces.Contains(original))
            {
                this.BlendFaces.AddRange(fragments);
            }
        }

        /// <summary>
        /// Being a set, a face reported twice is held once.
        /// </summary>
        public SCC.Set<OblaLio.Modeler.IFace> BlendFaces = new SCC.Set<OblaLio.Modeler.IFace>();
    }
}
