using System;
using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Moniker of a hole table handle: the table's moniker and the handle's key; it resolves to the
  /// table's child handle with that key.
  /// </summary>
  [Serializable]
  public class HoleTableHandleMoniker<TEvaluation> : ImplicitEvalMonikerBase<IHoleTable, string, TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    protected HoleTableHandleMoniker()
    {
    }

    public HoleTableHandleMoniker(IMoniker<IHoleTable> parentMoniker, string index)
      : base(parentMoniker, index)
    {
    }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return ParentMoniker.IsDirectlyResolvable(doc, def);
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      return new HoleTableHandleMoniker<TOtherEvaluation>(ParentMoniker, Index);
    }

    protected override IEvaluation GetObjectFromParent(IHoleTable parent, string index)
    {
      foreach (IHoleTableHandle handle in parent.GetChildren<IHoleTableHandle>())
      {
        IHasImplicitEvalIndex indexed = handle as IHasImplicitEvalIndex;
        if (indexed != null && Equals(indexed.ImplicitEvalIndex, index))
        {
          return handle;
        }
      }
      return null;
    }
  }
}
