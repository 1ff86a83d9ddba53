namespace OblaLio.UserInterface
{
  using System.Collections;
  using System.Collections.Generic;

  /// <summary>
  /// Enumerates the targets of the non-empty hits of a selection hit list that pass a filter.
  /// </summary>
  internal class SelectionHitListEnumerator : IEnumerable<IEvaluation>
  {
    private readonly SelectionHitList list;
    private readonly ISelectionPostFilter filter;

    /// <summary>
    /// A null filter lets every non-empty hit through.
    /// </summary>
    public SelectionHitListEnumerator(SelectionHitList list, ISelectionPostFilter filter)
    {
      this.list = list;
      this.filter = filter;
    }

    public IEnumerator<IEvaluation> GetEnumerator()
    {
      foreach (SelectionHit hit in list)
      {
        if (hit.IsEmpty)
          continue;

        IEvaluation target = hit.TargetEvaluation;
        // Checks with preselection set to true, the same flag the first-hit and next/previous
        // lookups use.
        if (filter == null || filter.IsValid(target, true))
          yield return target;
      }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
