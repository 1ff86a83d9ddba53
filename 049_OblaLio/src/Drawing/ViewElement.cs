/*
 * Abstract base for drawing view elements built on an evaluation, whose subclasses name the
 * evaluations that determine them. It folds each determinant's update state into its own recorded
 * state, yields no occurrence for any instance, and can report the single drawing view it depends
 * on.
 */
using System.Collections.Generic;

namespace OblaLio.Drawing
{
  public abstract class ViewElement : Evaluation, IViewElement
  {
    private CachedDataState cachedDataState;

    public abstract bool DeterminedBy<TEvaluation>(TEvaluation determinant) where TEvaluation : class, IEvaluation;

    public abstract IEnumerable<TEvaluation> Determinants<TEvaluation>() where TEvaluation : class, IEvaluation;

    public abstract void DetachFromDeterminant<TEvaluation>(TEvaluation determinant) where TEvaluation : class, IEvaluation;

    #region Construction

    protected internal ViewElement(IEvalContext context, IViewElementDef def)
        : base(context, def)
    {
    }

    /// <summary>
    /// Sealed and returns null, so no view element creates occurrences.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return null;
    }

    public IMoniker<IViewElement> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IViewElement>(sourceContext);
    }

    public IMoniker<IViewElement> Moniker
    {
      get { return GetMoniker<IViewElement>(Context); }
    }

    #endregion

    public IViewElementDef Definition
    {
      get { return (IViewElementDef)base.Definition; }
    }

    #region Update

    protected virtual void CheckUpdate()
    {
      cachedDataState.CheckUpdate(this);
    }

    /// <summary>
    /// Declared with new, so a call through a base-typed reference runs the base method only and
    /// skips the determinants.
    /// </summary>
    public new void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      foreach (IEvaluation det in Determinants<IEvaluation>())
      {
        state.AddState(det.UpdateState);
      }
    }

    public new void Update()
    {
      base.Update();
    }
    #endregion

    public IDrawingView SingleDeterminantView
    {
      get
      {
        IDrawingView view = null;
        foreach (IDrawingView det in Determinants<IDrawingView>())
        {
          // Compared by reference: determinants A, A give A; A, B give null; none gives null.
          if (view == null) view = det;
          else if (view != det) return null;
        }
        return view;
      }
    }
  }
}
