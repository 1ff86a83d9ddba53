/*
 * Maps copy faces, and the fragments they are later split into, back to the face each was copied
 * from. The dictionary key is the copy or fragment and the value is the original face. During a
 * split, the original recorded for the split face is handed on to every fragment. Count queries
 * then scan the map for live entries.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Tracker helper class to map copy faces to original faces.
    /// </summary>
    internal class CopyFaceToOriginalFace : Dictionary<IFace, IFace>, ISplitFaceTracker
    {
        /// <summary>
        /// Counts entries that point at originalFace and whose copy is not deleted. It does a full
        /// scan of the map, so the cost grows with the number of tracked copies. Fragments added by
        /// OnSplitFace count too.
        /// </summary>
        public int GetCopyFaceCount(IFace originalFace)
        {
            int result = 0;
            foreach (KeyValuePair<IFace, IFace> kvp in this)
            {
                if (kvp.Value == originalFace && kvp.Key.IsDeleted == false)
                    ++result;
            }
            return result;
        }

        #region ISplitFaceTracker Members

        public bool TrackSplitFace
        {
            get { return true; }
        }

        /// <summary>
        /// Only faces already in the map pass their original on. A split of an untracked face is
        /// ignored. A fragment that is already a key is overwritten.
        /// </summary>
        public void OnSplitFace(IFace copyFace, ICollection<IFace> fragments)
        {
            IFace originalFragment;
            if (TryGetValue(copyFace, out originalFragment))
            {
                foreach (IFace fragment in fragments)
                    this[fragment] = originalFragment;
            }
        }

        #endregion

        #region ITracker Members

        /// <summary>
        /// Do not pass raw events to this tracker
        /// </summary>
        public bool WantRawEvents { get { return false; } }

        /// <summary>
        /// Start, Stop and Cancel do nothing, so the map stays filled across tracker sessions until
        /// it is cleared.
        /// </summary>
        public void Start(IModeler modeler){}

        public void Stop(IModeler modeler){}
        
        public void Cancel() {}

        #endregion
    }
}
