using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Geometry;
using OblaLio.Annotations;

namespace OblaLio.Api.V19.Unsupported.CurveGroups
{
    /// <summary>
    /// Event argument for the various curve group events
    /// </summary>
    public class CurveGroupChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The three object collections are kept as passed in; the public properties copy them on
        /// each read, so changes made by the caller after construction still show up.
        /// </summary>
        private readonly ICollection<IDocObject> addedObjects;
        private readonly ICollection<IDocObject> deletedObjects;
        private readonly ICollection<IDocObject> changedObjects;

        /// <summary>
        /// Searched linearly by group reference; if a group appears twice, only the first entry is
        /// ever returned.
        /// </summary>
        private readonly ICollection<DeletedCurveGroupInfo> deletedGroups;
        private readonly ICollection<ModifiedCurveGroupInfo> changedGroups;

        /// <summary>
        /// The document for which these events have occurred.
        /// </summary>
        public Document Document { get; private set; }

        /// <summary>
        /// Create event arguments for the various design object events.
        /// </summary>
        public CurveGroupChangedEventArgs(Document doc, ICollection<IDocObject> addedObjects, ICollection<IDocObject> deletedObjects, ICollection<IDocObject> changedObjects, ICollection<DeletedCurveGroupInfo> deletedGroups, ICollection<ModifiedCurveGroupInfo> changedGroups)
        {
            Document = doc;
            this.addedObjects = addedObjects;
            this.deletedObjects = deletedObjects;
            this.changedObjects = changedObjects;
            this.deletedGroups = deletedGroups;
            this.changedGroups = changedGroups;
        }

        /// <summary>
        /// A list of objects added to the document during the last edit on the document.
        /// </summary>
        /// <value>The added objects.</value>
        public ICollection<IDocObject> AddedObjects
        {
            // Each read builds a new read-only list, so handlers cannot change what other handlers
            // see, but repeated reads in a loop allocate each time.
            get { return addedObjects.ToList().AsReadOnly(); }
        }

        /// <summary>
        /// A list of objects deleted from the document during the last edit.
        /// </summary>
        /// <value>The deleted objects.</value>
        /// <remarks>Note: the objects in this list may no longer be valid.</remarks>
        public ICollection<IDocObject> DeletedObjects
        {
            get { return deletedObjects.ToList().AsReadOnly(); }
        }

        /// <summary>
        /// A list of objects changed during the last edit.
        /// </summary>
        /// <value>The changed objects.</value>
        public ICollection<IDocObject> ChangedObjects
        {
            get { return changedObjects.ToList().AsReadOnly(); }
        }

        /// <summary>
        /// Attempts to retrieve a copy of the curves that used to be in a deleted group.
        /// </summary>
        /// <param name="curveGroup">The curve group to find deletion info for.</param>
        /// <param name="ungroupedDesCurves">A collection of curves that used to make up the given group.</param>
        /// <returns>True if there was deletion information for the specified group; otherwise false.</returns>
        public bool TryGetDeletedCurveGroupInfo(DesignCurveGroup curveGroup, out ICollection<DesignCurve> ungroupedDesCurves)
        {
            // Comparison uses == on the group, so a match depends on reference equality unless the
            // type overloads the operator.
            foreach (DeletedCurveGroupInfo info in deletedGroups)
            {
                if (info.Group == curveGroup)
                {
                    ungroupedDesCurves = info.OldCurves;
                    return true;
                }
            }

            // On a miss the out value is an empty array rather than null, so callers can enumerate
            // it without checking.
            ungroupedDesCurves = new DesignCurve[0];
            return false;
        }

        /// <summary>
        /// Attempts to retrieve a copy of the curves that used to be in a changed group.
        /// </summary>
        /// <param name="curveGroup">The curve group to find change info for.</param>
        /// <param name="oldDesCurves">A collection of curves that used to make up the given group.</param>
        /// <param name="newDesCurves">A collection of curves that are now in the changed group.</param>
        /// <returns>True if there was change information for the specified group, otherwise false.</returns>
        public bool TryGetChangedCurveGroupInfo(DesignCurveGroup curveGroup, out ICollection<DesignCurve> oldDesCurves, out ICollection<DesignCurve> newDesCurves)
        {
            foreach (ModifiedCurveGroupInfo info in changedGroups)
            {
                if (info.Group == curveGroup)
                {
                    oldDesCurves = info.OldCurves;
                    newDesCurves = info.NewCurves;
                    return true;
                }
            }

            // Both out values are empty arrays on a miss, never null.
            oldDesCurves = new DesignCurve[0];
            newDesCurves = new DesignCurve[0];
            return false;
        }
    }
}
