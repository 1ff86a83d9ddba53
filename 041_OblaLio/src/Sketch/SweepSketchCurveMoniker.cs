/*
 * Identifies one sweep curve by its sketch's moniker plus the Pair key, whose First is false for
 * the path and true for the profile and whose Second is a position. Resolving calls GetSweepCurve
 * on the resolved sketch, so a profile position beyond the current count resolves to null.
 * Converting to another evaluation type keeps both the parent moniker and the key, and direct
 * resolvability defers to the parent.
 */
using System;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
  [Serializable]
  [AllowInStoredSelection(false)]
  internal class SweepSketchCurveMoniker<TEvaluation> :
    ImplicitEvalMonikerBase<ISweepCurveSketch, Pair<bool, int>, TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    public SweepSketchCurveMoniker()
    {
    }

    public SweepSketchCurveMoniker(IMoniker<ISweepCurveSketch>
      parentMoniker, Pair<bool, int> index)
      : base(parentMoniker,
      index)
    {
    }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return ParentMoniker.IsDirectlyResolvable(doc, def);
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new SweepSketchCurveMoniker<TOtherEvaluation>(ParentMoniker, Index);
    }

    protected override IEvaluation GetObjectFromParent(
      ISweepCurveSketch parent, Pair<bool, int> index)
    {
      return parent.GetSweepCurve(index);
    }

  }
}
