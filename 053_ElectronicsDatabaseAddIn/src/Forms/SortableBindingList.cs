using System.Collections.Generic;
using System.ComponentModel;

namespace ElectronicsDatabaseAddIn.Forms
{
    /// <summary>
    /// A binding list that bound grids may sort: a derived list gives the sort (ApplySortCore) and sets
    /// isSortedValue once the items are in order.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        protected bool isSortedValue;

        public SortableBindingList(IList<T> list)
            : base(list)
        {
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => isSortedValue;

        protected override void RemoveSortCore()
        {
            isSortedValue = false;
        }
    }
}
