/*
 * Caches a set built from a reference selection and rebuilds it only when the caller passes an
 * update state that differs from the one it was built against. Each rebuild creates a new unique
 * UpdateState, so consumers of this list can detect that the cached set changed.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface {
    internal class FilteredSelectionList {
        private ICollection<SelectionPoint> selections;
        private SelectionUpdateState referenceUpdateState;
        private SelectionUpdateState thisUpdateState = SelectionUpdateState.CreateUniqueUpdateState();

        internal ICollection<SelectionPoint> GetFilteredSelections(
            IEnumerable<SelectionPoint> referenceSelections, SelectionUpdateState newReferenceUpdateState) {
            // The set is rebuilt on the first call, after Clear, or when the state differs.
            // Otherwise referenceSelections is ignored and the earlier set is returned.
            if (selections == null || referenceUpdateState != newReferenceUpdateState) {
                selections = new SelectionPointSet(referenceSelections);
                referenceUpdateState = newReferenceUpdateState;
                thisUpdateState = SelectionUpdateState.CreateUniqueUpdateState();
            }
            return selections;
        }

        internal SelectionUpdateState UpdateState {
            get { return thisUpdateState; }
        }
        internal ICollection<SelectionPoint> SelectionPoints {
            get { return selections ?? EmptyList<SelectionPoint>.Default; }
        }
        internal ICollection<IEvaluation> Selections {
            get {
                return selections != null ? SelectionPoint.Evaluations(selections) : EmptyList<IEvaluation>.Default;
            }
        }
        /// <summary>
        /// Drops the set but keeps both states, so the next GetFilteredSelections rebuilds even
        /// when the state is unchanged.
        /// </summary>
        internal void Clear() {
            selections = null;
        }
    }
}
