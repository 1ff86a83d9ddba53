/*
 * Subscribes to every face event and sorts the faces into created, modified and possibly deleted
 * sets in ModificationTrackerBase. Its three result views check each face's IsDeleted flag as they
 * are enumerated.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio {
    public class FaceModificationTracker : ModificationTrackerBase<IFace>, ICreateFaceTracker, IDeleteFaceTracker, ISplitFaceTracker, IMergeFaceTracker, ICopyFaceTracker, IChangeFaceTracker {
        public FaceModificationTracker() {
        }

        public bool TrackCreateFace {
            get { return true; }
        }

        public void OnCreateFace( IFace face ) {
            OnCreateItem( face );
        }

        public bool TrackDeleteFace {
            get { return true; }
        }

        public void OnDeleteFace( IFace face ) {
            OnDeleteItem( face );
        }

        public bool TrackSplitFace {
            get { return true; }
        }

        /// <summary>
        /// The original counts as modified only if it is among the fragments and still alive;
        /// otherwise it is only possibly deleted.
        /// </summary>
        public void OnSplitFace( IFace original, ICollection<IFace> fragments ) {
            OnSplitItem( original, fragments );
        }

        public bool TrackMergeFace {
            get { return true; }
        }

        /// <summary>
        /// The result counts as modified if it is among the consumed faces and as created
        /// otherwise.
        /// </summary>
        public void OnMergeFace( ICollection<IFace> consumed, IFace result ) {
            OnMergeItem( consumed, result );
        }

        public bool TrackCopyFace {
            get { return true; }
        }

        public void OnCopyFace( IFace oldFace, IFace newFace ) {
            OnCopyItem( oldFace, newFace );
        }

        public bool TrackChangeFace {
            get { return true; }
        }

        public void OnChangeFace( IFace face ) {
            OnChangeItem( face );
        }
    }
}
