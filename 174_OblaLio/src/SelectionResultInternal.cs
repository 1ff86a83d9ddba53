/*
 * Pairs a label with an array of evaluations. The constructor keeps the array reference as passed,
 * and Items wraps it through CollectionHelper.AsReadOnly on every read rather than caching one
 * wrapper.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    public class SelectionResultInternal
    {
        readonly string label;
        readonly IEvaluation[] items;

        public SelectionResultInternal(string label, IEvaluation[] items)
        {
            this.label = label;
            this.items = items;
        }

        public string Label
        {
            get { return label; }
        }

        public ICollection<IEvaluation> Items
        {
            get { return CollectionHelper.AsReadOnly<IEvaluation>(items); }
        }
    }
}
