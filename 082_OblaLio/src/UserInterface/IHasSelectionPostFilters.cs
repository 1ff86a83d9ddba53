using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Filters form a stack, and the top one is CurrentSelectionPostFilter.
    /// </summary>
    public interface IHasSelectionPostFilters
    {
        /// <summary>
        /// When tryRefilter is true, the current selection is filtered again at once; asking to be told of
        /// the selection the filter takes out (shouldNotifyFilteredOutSelectionChange) refilters too.
        /// </summary>
        bool PushSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true, bool shouldNotifyFilteredOutSelectionChange = false);
        /// <summary>
        /// Pass the filter that was pushed; the returned bool shows whether the pop took place.
        /// </summary>
        bool PopSelectionPostFilter(ISelectionPostFilter filter, bool tryRefilter = true, bool shouldNotifyFilteredOutSelectionChange = false);
        ISelectionPostFilter CurrentSelectionPostFilter { get; }
        void RefilterSelection();
    }
}
