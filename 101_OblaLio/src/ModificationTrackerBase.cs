using OblaLio.Collections;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio {
    /// <summary>
    /// Records created, modified and possibly deleted items from modeller events; each set holds an
    /// item at most once, and deletion is only decided when the properties are read.
    /// </summary>
    public class ModificationTrackerBase<TTopology> : ITracker where TTopology : class, ITopology {
        readonly Set<TTopology> createdItems = new Set<TTopology>();
        readonly Set<TTopology> possiblyDeletedItems = new Set<TTopology>();
        readonly Set<TTopology> modifiedItems = new Set<TTopology>();

        public ModificationTrackerBase() {
        }

        public bool WantRawEvents {
            get { return false; }
        }

        public void Start( IModeler modeler ) {
        }

        public void Stop( IModeler modeler ) {
        }

        public void Cancel() {
        }

        public IEnumerable<TTopology> CreatedItems {
            get {
                foreach( TTopology item in createdItems ) {
                    // Skip those that have since been deleted.
                    if( item.IsDeleted ) {
                        continue;
                    }

                    yield return item;
                }
            }
        }

        /// <summary>
        /// An item lands here from a delete, a merge that consumed it, or a split that did not keep
        /// it, but is only reported if it is deleted by the time this is enumerated.
        /// </summary>
        public IEnumerable<TTopology> DeletedItems {
            get {
                foreach( TTopology item in possiblyDeletedItems ) {
                    if( !item.IsDeleted ) {
                        continue;
                    }

                    yield return item;
                }
            }
        }

        /// <summary>
        /// Reading these properties is lazy, so results reflect deletion state at enumeration time,
        /// not at event time.
        /// </summary>
        public IEnumerable<TTopology> ModifiedItems {
            get {
                foreach( TTopology item in modifiedItems ) {
                    // Skip those that have since been deleted.
                    if( item.IsDeleted ) {
                        continue;
                    }

                    yield return item;
                }
            }
        }

        protected void OnCreateItem( TTopology item ) {
            createdItems.Add( item );
        }

        /// <summary>
        /// If the original is among its own fragments and still alive it counts as modified;
        /// otherwise it may have been replaced and is checked for deletion later.
        /// </summary>
        protected void OnSplitItem( TTopology original, ICollection<TTopology> fragments ) {
            bool originalIsFragment = false;
            foreach( TTopology fragment in fragments ) {
                if( fragment != original ) {
                    // Created items are always new.
                    createdItems.Add( fragment );
                } else {
                    originalIsFragment = true;
                }
            }

            // An original that was not listed as a fragment goes to the possibly deleted set even
            // while it is alive; DeletedItems filters it out unless it is deleted.
            if( originalIsFragment && !original.IsDeleted ) {
                // Split item is still alive, but has been modified.
                modifiedItems.Add( original );
            } else {
                // All possibly deleted items are checked at the end.
                possiblyDeletedItems.Add( original );
            }
        }

        protected void OnCopyItem( TTopology oldItem, TTopology newItem ) {
            // Copied items are always created.
            createdItems.Add( newItem );
        }

        /// <summary>
        /// When the result is one of the consumed items it survived and counts as modified; the
        /// other consumed items may be gone.
        /// </summary>
        protected void OnMergeItem( ICollection<TTopology> consumed, TTopology result ) {
            bool resultIsConsumed = false;
            foreach( TTopology original in consumed ) {
                if( original != result ) {
                    // All possibly deleted items are checked at the end.
                    possiblyDeletedItems.Add( original );
                    continue;
                }

                resultIsConsumed = true;
            }

            // For example, merging A and B into A marks A modified and B possibly deleted, while
            // merging A and B into C marks C created.
            if( resultIsConsumed ) {
                // Merged item is still alive, but has been modified.
                modifiedItems.Add( result );
            } else {
                // Otherwise the merged item is new.
                createdItems.Add( result );
            }
        }

        protected void OnChangeItem( TTopology item ) {
            modifiedItems.Add( item );
        }

        protected void OnDeleteItem( TTopology item ) {
            // All possibly deleted items are checked at the end.
            possiblyDeletedItems.Add( item );
        }
    }
}
