/*
 * Pairs a label with an array of evaluations and exposes both for reading. The constructor keeps
 * the passed array reference.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio {
    public class SelectionResultInternal {
        readonly string label;
        readonly IEvaluation[] items;
        public SelectionResultInternal(string label, IEvaluation[] items) {
            this.label = label;
            this.items = items;
        }
        public string Label {
            get {
                return label;
            }
        }
        /// <summary>
        /// Items is a read-only collection wrapping the stored array.
        /// </summary>
        public ICollection<IEvaluation> Items {
            get {
                return CollectionHelper.AsReadOnly<IEvaluation>(items);
            }
        }
    }
}
