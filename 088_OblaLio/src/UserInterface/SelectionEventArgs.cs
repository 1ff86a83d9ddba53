using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Data of the selection and highlight change events of a window: what caused the change
    /// and, where the window knows them, the bucket that changed and its previous points.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        private readonly SelectionAction originator;
        private readonly SelectionBucket bucket;
        private readonly ICollection<SelectionPoint> oldSelection;

        public SelectionEventArgs(SelectionAction originator)
            : this(originator, null, null)
        {
        }

        public SelectionEventArgs(SelectionAction originator, SelectionBucket bucket, ICollection<SelectionPoint> oldSelection)
        {
            this.originator = originator;
            this.bucket = bucket;
            this.oldSelection = oldSelection;
        }

        public SelectionAction Originator
        {
            get { return originator; }
        }

        /// <summary>
        /// The bucket that changed, or null when the change is not told per bucket.
        /// </summary>
        public SelectionBucket Bucket
        {
            get { return bucket; }
        }

        /// <summary>
        /// The points of the bucket before the change, or null when not known.
        /// </summary>
        public ICollection<SelectionPoint> OldSelection
        {
            get { return oldSelection; }
        }
    }
}
