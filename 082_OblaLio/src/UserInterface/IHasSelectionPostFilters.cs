using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Filters form a stack, and the top one is CurrentSelectionPostFilter.
    /// </summary>
    public interface IHasSelectionPostFilters
    {
        /// <summary>
        /// When tryRefilter is true, the current selection is filtered again at once.
        /// </summary>
        bool PushSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true);
        /// <summary>
        /// Pass the filter that was pushed; the returned bool shows whether the pop took place.
        /// </summary>
        bool PopSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true);
        ISelectionPostFilter CurrentSelectionPostFilter { get; }
        void RefilterSelection();
    }
}
