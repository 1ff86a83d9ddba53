using Unity;
using OblaLio.Collections;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Shared record of datum and boundary condition changes. Entries build up across updates until
    /// one of the Clear methods is called.
    /// </summary>
    public class SrChangeTracker
    {
        static SrChangeTracker instance;
        HashSet<IDatum> addedDatum;
        HashSet<IDatum> changedDatum;
        HashSet<IDatum> deletedDatum;

        HashSet<INominalBoundaryCondition> addedBcs;
        HashSet<INominalBoundaryCondition> changedBcs;
        HashSet<INominalBoundaryCondition> deletedBcs;


        /// <summary>
        /// Singleton class.
        /// </summary>
        public static SrChangeTracker Instance
        {
            get
            {
                if (instance == null)
                    instance = new SrChangeTracker();
                return instance;
            }
        }

        /// <summary>
        /// List of any datum that have been created in the current action.
        /// </summary>
        public ICollection<IDatum> AddedDatum
        {
            get { return addedDatum; }
        }

        /// <summary>
        /// List of any datum that have been changed in the current action.
        /// </summary>
        public ICollection<IDatum> ChangedDatum
        {
            get { return changedDatum; }
        }

        /// <summary>
        /// List of any datum that have been deleted in the current action. 
        /// </summary>
        public ICollection<IDatum> DeletedDatum
        {
            get { return deletedDatum; }
        }

        /// <summary>
        /// List of any boundary conditions that have been created in the current action.
        /// </summary>
        public ICollection<INominalBoundaryCondition> AddedBcs
        {
            get { return addedBcs; }
        }

        /// <summary>
        /// List of any boundary conditions that have been changed in the current action.
        /// </summary>
        public ICollection<INominalBoundaryCondition> ChangedBcs
        {
            get { return changedBcs; }
        }

        /// <summary>
        /// List of any boundary conditions that have been deleted in the current action. 
        /// </summary>
        public ICollection<INominalBoundaryCondition> DeletedBcs
        {
            get { return deletedBcs; }
        }

        /// <summary>
        /// This method removes the already-deleted datum from the tracker and adds the datum changes reported by the special results object tracker.
        /// </summary>
        public void UpdateDatumChanges()
        {
            // Pruning runs before the merge, so items the tracker reports on this pass stay in the
            // sets until the next update, even if they are already flagged deleted.
            addedDatum.RemoveWhere(d => d.IsDeletedOrDocumentRemoved);
            changedDatum.RemoveWhere(d => d.IsDeletedOrDocumentRemoved);
            deletedDatum.RemoveWhere(d => d.IsDeletedOrDocumentRemoved);

            var updatedDatum = SpecialResultsObjectTrackers.SpecialResultsGetChangedDatumFromTracker();

            CollectionHelper.AddUnique(addedDatum, updatedDatum.Added);
            CollectionHelper.AddUnique(changedDatum, updatedDatum.Changed);
            CollectionHelper.AddUnique(deletedDatum, updatedDatum.Deleted);
        }

        public event EventHandler TrackerUpdated;
        void OnTrackerUpdated()
        {
            // With no subscribers this does nothing.
            TrackerUpdated?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// With no active window this returns without touching any set and without raising
        /// TrackerUpdated.
        /// </summary>
        public void UpdateTrackedChanges()
        {
            // if we don't have a window, don't bother doing this since it'll generate an error anyway and we haven't managed to get one quite yet
            if (InteractionWindow.ActiveWindow == null)
            {
                return;
            }
            double start = SwissClock.SecondsTick;
            UpdateDatumChanges();

            // Datums are refreshed first and boundary conditions second, and the event fires last,
            // so listeners always see both sets updated.
            addedBcs.RemoveWhere(c => c.IsDeletedOrDocumentRemoved);
            changedBcs.RemoveWhere(c => c.IsDeletedOrDocumentRemoved);
            deletedBcs.RemoveWhere(c => c.IsDeletedOrDocumentRemoved);

            SpecialResultsBCChanges change = SpecialResultsObjectTrackers.SpecialResultsGetChangedBCFromTracker();

            CollectionHelper.AddUnique(addedBcs, change.Added);
            CollectionHelper.AddUnique(changedBcs, change.Changed);
            CollectionHelper.AddUnique(deletedBcs, change.Deleted);
            // The format drops a leading zero, so 0.12345 seconds is written as ".1235".
            System.Diagnostics.Trace.WriteLine(string.Format("Total time for tracker update: {0:#.####} s", SwissClock.SecondsTick - start));
            OnTrackerUpdated();
        }

        public IDatum ChangedAnalysisDatum
        {
            get
            {
                // Added datums are checked before changed ones, so an added analysis datum wins.
                // Entries that are not alive are skipped, and deleted datums are never returned.
                var datum = addedDatum.FirstOrDefault(d => d.IsAlive() && d.Type == DatumType.Analysis);
                if (datum != null)
                    return datum;

                datum = changedDatum.FirstOrDefault(d => d.IsAlive() && d.Type == DatumType.Analysis);
                if (datum != null)
                    return datum;

                return null;
            }
        }

        public bool AnyAnalysisDatumChanges
        {
            get
            {
                // Uses the same filter as ChangedAnalysisDatum, so this is true exactly when that
                // property is not null.
                return addedDatum.Any(d => d.IsAlive() && d.Type == DatumType.Analysis) ||
                    changedDatum.Any(d => d.IsAlive() && d.Type == DatumType.Analysis);
            }
        }


        /// <summary>
        /// Returns true if anything has changed with the datum.
        /// </summary>
        public bool AnyDatumChanges
        {
            get
            {
                // Counts every entry, including ones that are no longer alive, since nothing here
                // filters on IsAlive.
                return addedDatum.Any() || changedDatum.Any() || deletedDatum.Any();
            }
        }

        /// <summary>
        /// Returns true if only the datum have changed and the boundary conditions have not.
        /// </summary>
        public bool HasOnlyDatumChanges
        {
            get
            {
                // False when nothing at all has changed.
                return !AnyBcChanges && AnyDatumChanges;
            }
        }

        public bool AnyBcChanges
        {
            get
            {
                return addedBcs.Any() || changedBcs.Any() || deletedBcs.Any();
            }
        }

        public bool AnyBcOnMeshChanges
        {
            // Only boundary conditions flagged IsOnMesh count, in any of the three sets.
            get { return addedBcs.Any(b => b.IsOnMesh) || changedBcs.Any(b => b.IsOnMesh) || deletedBcs.Any(b => b.IsOnMesh); }
        }

        public void Clear()
        {
            ClearDatums();
            ClearBcs();
        }

        public void ClearBcs()
        {
            addedBcs?.Clear();
            changedBcs?.Clear();
            deletedBcs?.Clear();
        }

        public void ClearAnalysisDatums()
        {
            void RemoveAnalysis(HashSet<IDatum> set)
            {
                if (set?.Count > 0)
                {
                    // This also drops datums that are no longer alive, whatever their type. ToList
                    // takes a snapshot because removing from a HashSet while enumerating it
                    // throws.
                    foreach (var datum in set.Where(d => !d.IsAlive() || d.Type == DatumType.Analysis).ToList())
                    {
                        set.Remove(datum);
                    }
                }
            }

            RemoveAnalysis(addedDatum);
            RemoveAnalysis(changedDatum);
            RemoveAnalysis(deletedDatum);
        }

        public void ClearDatums()
        {
            addedDatum?.Clear();
            changedDatum?.Clear();
            deletedDatum?.Clear();
        }
    }
}
