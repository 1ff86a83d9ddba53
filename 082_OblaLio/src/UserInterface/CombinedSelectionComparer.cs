/*
 * Chains several hit comparers into one ordering: each is asked in turn, and a later one decides
 * only when all earlier ones tie. Both constructors store their own array of the given comparers.
 * SelectionHitList builds one of these from a filter's comparer followed by its default comparer.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
  using OblaLio.Collections;
  using System;
  using System.Collections.Generic;

  public sealed class CombinedSelectionComparer : IComparer<SelectionHit>
  {
    private readonly IComparer<SelectionHit>[] comparers;

    public CombinedSelectionComparer(params IComparer<SelectionHit>[] comparers)
    {
      this.comparers = comparers.ToArray();
    }

    public CombinedSelectionComparer(IEnumerable<IComparer<SelectionHit>> comparers)
    {
      this.comparers = new LazyList<IComparer<SelectionHit>>(comparers).ToArray();
    }

    public bool IsEmpty { get { return comparers == null || comparers.Length < 1; } }

    public bool Contains<TComparer>()
      where TComparer : class, IComparer<SelectionHit>
    {
      return Walk.Count<TComparer>(Walk.Filter<TComparer>(comparers)) > 0;
    }

    public int Compare(SelectionHit x, SelectionHit y)
    {
      if (comparers == null)
        return 0;

      foreach (IComparer<SelectionHit> comparer in comparers)
      {
        if (comparer != null)
        {
          // Null comparers are skipped. For example, with [A, null, B] where A returns 0, B's
          // result is returned, and 0 comes back if every comparer ties.
          int result = comparer.Compare(x, y);

          if (result != 0)
            return result;
        }
      }

      return 0;
    }
  }
}

#pragma warning restore 1591
