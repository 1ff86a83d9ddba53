/*
 * Supplies two selection post-filters: a singleton that accepts every target, and a composite that
 * accepts a target only when all of its member filters do. The composite copies its inputs into
 * its own list. SelectionHitList also walks that list to collect custom sort comparers.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
  using System.Collections.Generic;

  /// <summary>
  /// A no-op filter.
  /// </summary>
  public sealed class SelectionPostFilter : OblaLio.UserInterface.ISelectionPostFilter
  {
    private SelectionPostFilter() { }

    public static ISelectionPostFilter None { get { return OblaLio.Singleton<SelectionPostFilter>.Instance; } }

    public bool IsValid(OblaLio.IEvaluation target, bool preselection)
    {
      return true;
    }
  }

  public sealed class CombinedFilter : OblaLio.UserInterface.ISelectionPostFilter
  {
    private readonly List<OblaLio.UserInterface.ISelectionPostFilter> postFilters;

    /// <summary>
    /// Returns the live list, so adding or removing members changes later IsValid results.
    /// </summary>
    public List<ISelectionPostFilter> PostFilters
    {
      get { return postFilters; }
    }

    public CombinedFilter(params ISelectionPostFilter[] postFilters)
    {
      if (postFilters == null)
        this.postFilters = new List<ISelectionPostFilter>();
      else
        this.postFilters = new List<ISelectionPostFilter>(postFilters);
    }

    public CombinedFilter(IEnumerable<ISelectionPostFilter> postFilters)
    {
      if (postFilters == null)
        this.postFilters = new List<ISelectionPostFilter>();
      else
        this.postFilters = new List<ISelectionPostFilter>(postFilters);
    }

    public bool IsValid(OblaLio.IEvaluation target, bool preselection)
    {
      // Members are asked in list order and the first rejection ends the check; with no members,
      // every target passes.
      foreach (var filter in postFilters)
        if (!filter.IsValid(target, preselection))
          return false;

      return true;
    }
  }
}

#pragma warning restore 1591
