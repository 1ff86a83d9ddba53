/*
 * Extends the selection post filter with an optional comparer for ordering selection hits,
 * returned through a try pattern.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public interface ICustomSortSelectionPostFilter : ISelectionPostFilter
    {
        bool TryGetComparer(out IComparer<SelectionHit> comparer);
    }
}
