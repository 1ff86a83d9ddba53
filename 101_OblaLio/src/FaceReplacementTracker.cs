/*
 * Records where copied, split and merged faces came from, but only for faces already tracked, so
 * OriginalItems can trace a current face back to the seeded faces.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio {
    public class FaceReplacementTracker : ReplacementTrackerBase<IFace>, ICopyFaceTracker, ISplitFaceTracker, IMergeFaceTracker {
        public FaceReplacementTracker() {
        }

        public FaceReplacementTracker( IEnumerable<IFace> faces ) : base( faces ) {
        }

        public bool TrackCopyFace {
            get { return true; }
        }

        public void OnCopyFace( IFace oldFace, IFace newFace ) {
            OnCopyItem( oldFace, newFace );
        }

        public bool TrackMergeFace {
            get { return true; }
        }

        /// <summary>
        /// Each tracked consumed face becomes one of result's originals, so one merged face can map
        /// back to several seeded faces.
        /// </summary>
        public void OnMergeFace( ICollection<IFace> consumed, IFace result ) {
            OnMergeItem( consumed, result );
        }

        public bool TrackSplitFace {
            get { return true; }
        }

        public void OnSplitFace( IFace original, ICollection<IFace> fragments ) {
            OnSplitItem( original, fragments );
        }
    }
}
