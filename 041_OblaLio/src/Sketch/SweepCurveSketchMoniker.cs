/*
 * Identifies a body's sweep sketch through the body's moniker alone, since there is one sketch per
 * body. Resolving asks SweepCurveSketch.GetSketch for the parent body, while typed conversion and
 * direct resolvability simply carry or defer to the parent moniker.
 */
using System;
using OblaLio;

namespace OblaLio.Sketch
{
  [Serializable]
  [AllowInStoredSelection(false)]
  internal class SweepCurveSketchMoniker<TEvaluation> :
    SingletonImplicitEvalMonikerBase<INominalBody, ISweepCurveSketch, TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    public SweepCurveSketchMoniker()
    {
    }

    public SweepCurveSketchMoniker(IMoniker<INominalBody>
      parentMoniker)
      : base(parentMoniker)
    {
    }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return ParentMoniker.IsDirectlyResolvable(doc, def);
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new SweepCurveSketchMoniker<TOtherEvaluation>(
        ParentMoniker);
    }

    protected override IEvaluation GetObjectFromParent(
      INominalBody parent)
    {
      return SweepCurveSketch.GetSketch(parent);
    }
  }
}
