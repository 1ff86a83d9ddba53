using System;
using OblaLio.Annotations;

namespace OblaLio
{
  /// <summary>
  /// Base of the implicit handles a hole table makes for its origin, axes, extensions, axis arrows,
  /// axis labels and hole labels. A handle holds only its table and a key naming it within the
  /// table, and is found again through that key.
  /// </summary>
  public abstract class HoleTableHandle : ImplicitEvaluation<IHoleTableHandle>, IHoleTableHandle, IHasImplicitEvalIndex<string>
  {
    private readonly string index;

    protected HoleTableHandle(IHoleTable parent, string index)
      : base(parent)
    {
      this.index = index;
    }

    public string ImplicitEvalIndex
    {
      get { return this.index; }
    }

    IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
    {
      get { return this.index; }
    }

    public new IHoleTable Parent
    {
      get { return (IHoleTable) base.Parent; }
      set { throw ImplicitEvaluationBase.ErrorNotSupported; }
    }

    public virtual bool IsValid
    {
      get { return !this.Parent.IsDeleted; }
    }

    public override bool Equals(object obj)
    {
      HoleTableHandle other = obj as HoleTableHandle;
      return other != null && other.GetType() == GetType() && other.Parent == this.Parent && other.index == this.index;
    }

    public override int GetHashCode()
    {
      return this.Parent.GetHashCode() ^ this.index.GetHashCode();
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      return new HoleTableHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.index);
    }
  }
}
