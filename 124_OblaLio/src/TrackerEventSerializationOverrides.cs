/*
 * Tracker events that replace a copied nominal face or edge with its underlying modeler face or
 * edge. Each constructor captures the modeler entity and its parent body while the copied nominal
 * entity still exists. Apply later deletes the nominal entity, labels the captured entity on the
 * parent body, and reports it to the split tracker as the single result of splitting the original.
 */
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
    #region Overrides

    /// <summary>
    /// Restores SplitFace tracker event for Nominalishbody with CopySplitFacesToCopiedBody option
    /// </summary>
    public class ReplaceNominalFaceEvent : TrackerEvent
    {
        private IFace original;
        private IFace copiedFace;
        private INominalBody parentBody;
        private INominalFace copiedNomFace;

        /// <summary>
        /// If the copied nominal face is already deleted, nothing is captured, and Apply can only
        /// delete it again if needed, never label or report.
        /// </summary>
        public ReplaceNominalFaceEvent(IFace original, INominalFace copiedNomFace)
        {
            this.original = original;
            this.copiedFace = null;
            this.parentBody = null;
            if (!copiedNomFace.IsDeleted)
            {
                this.copiedFace = copiedNomFace.ModelerFace;
                parentBody = copiedNomFace.Parent;
            }
            this.copiedNomFace = copiedNomFace;
        }

        public override void Apply(ITracker tracker)
        {
            // The tracker must be an ISplitFaceTracker; the cast throws for any other tracker.
            var splitFaceTracker = (ISplitFaceTracker)tracker;
            // delete copied nominal face
            if (copiedNomFace != null && !copiedNomFace.IsDeleted)
                copiedNomFace.Delete();
            // add to tracker
            if (copiedFace != null && parentBody != null)
            {
                // Uses the face and body captured at construction time, since the nominal face has
                // just been deleted.
                parentBody.LabelFace(copiedFace, null);
                splitFaceTracker.OnSplitFace(original, CollectionHelper.Collection(copiedFace));
            }            
        }

        public override string ToString()
        {
            // With no captured copy, the split description lists an empty result.
            return MakeSplitString(base.ToString(), original, copiedFace != null ? CollectionHelper.Collection(copiedFace) : EmptyCollection<IFace>.Default);
        }

        /// <summary>
        /// Compares references only against the original face and the captured copy.
        /// </summary>
        public override bool Contains(ITopology item)
        {
            if (original == item)
                return true;
            if (copiedFace == item)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Restores SplitEdge tracker event for Nominalishbody with CopySplitFacesToCopiedBody option
    /// </summary>
    public class ReplaceNominalEdgeEvent : TrackerEvent
    {
        private IEdge original;
        private IEdge copiedEdge;
        private INominalBody parentBody;
        private INominalEdge copiedNomEdge;

        /// <summary>
        /// Follows the same capture rule as ReplaceNominalFaceEvent: nothing is captured from an
        /// already deleted nominal edge.
        /// </summary>
        public ReplaceNominalEdgeEvent(IEdge original, INominalEdge copiedNomEdge)
        {
            this.original = original;
            this.copiedEdge = null;
            this.parentBody = null;
            if (!copiedNomEdge.IsDeleted)
            {
                this.copiedEdge = copiedNomEdge.ModelerEdge;
                parentBody = copiedNomEdge.Parent;
            }
            this.copiedNomEdge = copiedNomEdge;
        }

        public override void Apply(ITracker tracker)
        {
            // The tracker must be an ISplitEdgeTracker; the cast throws for any other tracker.
            var splitEdgeTracker = (ISplitEdgeTracker)tracker;
            // delete copied nominal edge
            if (copiedNomEdge != null && !copiedNomEdge.IsDeleted)
                copiedNomEdge.Delete();
            // add to tracker
            if (copiedEdge != null && parentBody != null)
            {
                // Labels the captured modeler edge on its parent body, then reports it as the only
                // piece the original was split into.
                parentBody.LabelEdge(copiedEdge, null);
                splitEdgeTracker.OnSplitEdge(original, CollectionHelper.Collection(copiedEdge));
            }
        }

        public override string ToString()
        {
            return MakeSplitString(base.ToString(), original, copiedEdge != null ? CollectionHelper.Collection(copiedEdge) : EmptyCollection<IEdge>.Default);
        }

        /// <summary>
        /// Compares references only against the original edge and the captured copy.
        /// </summary>
        public override bool Contains(ITopology item)
        {
            if (original == item)
                return true;
            if (copiedEdge == item)
                return true;
            return false;
        }
    }

    #endregion
}
