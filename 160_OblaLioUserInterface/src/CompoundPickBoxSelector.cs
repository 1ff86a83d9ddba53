using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Selects from several sub selectors.
  /// </summary>
  public class CompoundPickBoxSelector : AbstractPickBoxSelector
  {
    private readonly IPickBoxSelector[] selectors;

    /// <summary>
    /// Initializes a new instance of <see cref="CompoundPickBoxSelector"/>.
    /// </summary>
    /// <param name="selectors"></param>
    public CompoundPickBoxSelector(params IPickBoxSelector[] selectors)
    {
      this.selectors = selectors;
    }

    /// <summary>
    /// Performs 2d selection.
    /// </summary>
    /// <param name="pickBoxInfo"></param>
    /// <returns></returns>
    public override ICollection<IEvaluation> Select2D(
      PickBoxInfo pickBoxInfo)
    {
      // Results are concatenated in selector order with no removal of duplicates, so an entity
      // found by two sub selectors appears twice.
      LazyList<IEvaluation> lazyList = new LazyList<IEvaluation>();
      foreach (IPickBoxSelector selector in this.selectors)
        lazyList.AddRange(selector.Select2D(pickBoxInfo));
      // Sub selectors run in array order; an empty array gives whatever LazyList returns when
      // nothing was added.
      return lazyList.List;
    }

    /// <summary>
    /// Performs 3d selection.
    /// </summary>
    /// <param name="pickBoxInfo"></param>
    /// <returns></returns>
    public override ICollection<IEvaluation> Select3D(
      PickBoxInfo pickBoxInfo)
    {
      LazyList<IEvaluation> lazyList = new LazyList<IEvaluation>();
      foreach (IPickBoxSelector selector in this.selectors)
        lazyList.AddRange(selector.Select3D(pickBoxInfo));
      return lazyList.List;
    }
  }
}
