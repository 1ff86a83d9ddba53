/*
 * Base classes for monikers that identify an evaluation implicitly: not by an id of its own but by
 * the moniker of its parent evaluation, plus an index in the indexed variants. Resolution first
 * asks the document for survivor monikers recorded for this moniker and uses them when present.
 * Otherwise it resolves the parent moniker and lets the subclass pick the child through
 * GetObjectFromParent. Equality, hashing, inter-document relationships and ResolvesTo are derived
 * from the parent moniker and the index. The singleton class and the three-parameter indexed class
 * add the typed IMoniker<TEvaluation> view by casting the untyped results.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  public abstract class SingletonImplicitEvalMonikerBase<TParent, TSingleton, TEvaluation> : Moniker, IMoniker<TEvaluation>
    where TParent : class, IEvaluation
    where TSingleton : class, IEvaluation
    where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Left null by the parameterless constructor; it must be set before Resolve, ResolveSurvivors,
    /// ResolvesTo or InterDocRelationship is used.
    /// </summary>
    private readonly IMoniker<TParent> parentMoniker;

    protected abstract IEvaluation GetObjectFromParent(TParent parent);

    public IMoniker<TParent> ParentMoniker
    {
      get { return parentMoniker; }
    }

    protected SingletonImplicitEvalMonikerBase()
    {
    }

    /// <summary>
    /// Takes the parent moniker from the evaluation's Parent, which must implement
    /// IHasMoniker&lt;TParent&gt;, or the cast throws InvalidCastException.
    /// </summary>
    protected SingletonImplicitEvalMonikerBase(TSingleton eval)
    {
      parentMoniker = ((IHasMoniker<TParent>) eval.Parent).Moniker;
    }

    protected SingletonImplicitEvalMonikerBase(IMoniker<TParent> parentMoniker)
    {
      this.parentMoniker = parentMoniker;
    }

    public sealed override IEvaluation Resolve(IEvalContext context)
    {
      // Survivor monikers recorded in the document override the parent-based lookup, and only the
      // first of them is resolved.
      var survivors = context.Document.GetSurvivors(this);
      if (survivors.Count > 0)
      {
        return survivors[0].Resolve(context);
      }
      var parent = ParentMoniker.Resolve(context);
      if (parent != null)
      {
        return GetObjectFromParent(parent);
      }
      return null;
    }

    public sealed override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      var ret = new List<IEvaluation>();
      // Gathers every survivor's resolution as returned, then the child of each surviving parent;
      // children the subclass returns as null are left out.
      foreach (IMoniker m in context.Document.GetSurvivors(this))
      {
        ret.Add(m.Resolve(context));
      }
      foreach (TParent p in ParentMoniker.ResolveSurvivors(context))
      {
        var eval = GetObjectFromParent(p);
        if (eval != null)
        {
          ret.Add(eval);
        }
      }
      return ret;
    }

    public sealed override bool ResolvesTo(IEvaluation eval)
    {
      // An evaluation of the singleton type matches when its parent matches the parent moniker,
      // since each parent has just one such child and no further key is needed; other evaluations
      // go to BaseResolvesTo.
      if (eval as TSingleton != null)
      {
        return parentMoniker.ResolvesTo(eval.Parent);
      }
      return BaseResolvesTo(eval);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      // A moniker without a parent reports no inter-document relationship instead of throwing.
      get { return ParentMoniker != null && ParentMoniker.HasInterDocRelationship; }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get { return ParentMoniker.InterDocRelationship; }
    }

    public sealed override bool Equals(object obj)
    {
      if ((object) this == obj)
      {
        return true;
      }
      // The cast accepts any subclass of this closed generic type, so equality rests on the parent
      // moniker alone.
      var other = obj as SingletonImplicitEvalMonikerBase<TParent, TSingleton, TEvaluation>;
      if (other == null)
      {
        return false;
      }
      return Equals(parentMoniker, other.parentMoniker);
    }

    public sealed override int GetHashCode()
    {
      // A null parent hashes to 0, matching Equals, which treats two null parents as equal.
      if (parentMoniker == null) { return 0; }
      return parentMoniker.GetHashCode();
    }

    public sealed override bool SupportsMonikerSurvivors
    {
      get { return true; }
    }

    TEvaluation IMoniker<TEvaluation>.Resolve(IEvalContext context)
    {
      // Returns null when the untyped result is not a TEvaluation.
      return Resolve(context) as TEvaluation;
    }

    ICollection<TEvaluation> IMoniker<TEvaluation>.ResolveSurvivors(IEvalContext context)
    {
      // Passes the untyped survivor list through CollectionHelper.Filter to get the typed
      // collection.
      return CollectionHelper.Filter<IEvaluation, TEvaluation>(ResolveSurvivors(context));
    }
  }

  public abstract class ImplicitEvalMonikerBase<TParent, TIndex> : Moniker
    where TParent : class, IEvaluation
  {
    private readonly IMoniker<TParent> parentMoniker;
    /// <summary>
    /// Key of the child within its parent, compared with Equals in both ResolvesTo and Equals, so
    /// TIndex needs value equality.
    /// </summary>
    private readonly TIndex index;

    protected abstract IEvaluation GetObjectFromParent(TParent parent, TIndex index);

    public IMoniker<TParent> ParentMoniker
    {
      get { return parentMoniker; }
    }

    public TIndex Index
    {
      get { return index; }
    }

    protected ImplicitEvalMonikerBase()
    {
    }

    /// <summary>
    /// Copies the parent moniker and the child's ImplicitEvalIndex from the evaluation, whose
    /// Parent must implement IHasMoniker&lt;TParent&gt;.
    /// </summary>
    protected ImplicitEvalMonikerBase(IHasImplicitEvalIndex<TIndex> eval)
    {
      parentMoniker = ((IHasMoniker<TParent>) eval.Parent).Moniker;
      index = eval.ImplicitEvalIndex;
    }

    protected ImplicitEvalMonikerBase(IMoniker<TParent> parentMoniker, TIndex index)
    {
      this.parentMoniker = parentMoniker;
      this.index = index;
    }

    public sealed override IEvaluation Resolve(IEvalContext context)
    {
      var survivors = context.Document.GetSurvivors(this);
      if (survivors.Count > 0)
      {
        return survivors[0].Resolve(context);
      }
      var parent = ParentMoniker.Resolve(context);
      if (parent != null)
      {
        // The stored index is passed with the resolved parent so the subclass can select one child
        // among several.
        return GetObjectFromParent(parent, Index);
      }
      return null;
    }

    public sealed override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      var ret = new List<IEvaluation>();
      foreach (var m in context.Document.GetSurvivors(this))
      {
        ret.Add(m.Resolve(context));
      }
      foreach (var p in ParentMoniker.ResolveSurvivors(context))
      {
        var eval = GetObjectFromParent(p, Index);
        if (eval != null)
        {
          ret.Add(eval);
        }
      }
      return ret;
    }

    public sealed override bool ResolvesTo(IEvaluation eval)
    {
      // Matches only evaluations carrying a TIndex index, requiring both parent and index to
      // match: a child at index 2 of the right parent matches a moniker for index 2 but not one
      // for index 3.
      var evalWithIndex = eval as IHasImplicitEvalIndex<TIndex>;
      if (evalWithIndex != null)
      {
        return parentMoniker.ResolvesTo(eval.Parent) && Index.Equals(evalWithIndex.ImplicitEvalIndex);
      }
      return BaseResolvesTo(eval);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      get { return ParentMoniker != null && ParentMoniker.HasInterDocRelationship; }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get { return ParentMoniker.InterDocRelationship; }
    }

    public sealed override bool Equals(object obj)
    {
      if ((object) this == obj)
      {
        return true;
      }
      var other = obj as ImplicitEvalMonikerBase<TParent, TIndex>;
      if (other == null)
      {
        return false;
      }
      return Equals(parentMoniker, other.parentMoniker) && Equals(index, other.index);
    }

    public sealed override int GetHashCode()
    {
      // Combines the parent and index hashes: parent hash 5 and index hash 2 give 5 + 29 * 2 = 63,
      // with a null parent counting as 0.
      var ret = parentMoniker == null ? 0 : parentMoniker.GetHashCode();
      var n = 29;
      ret += n * index.GetHashCode();
      return ret;
    }

    public sealed override bool SupportsMonikerSurvivors
    {
      get { return true; }
    }
  }

  /// <summary>
  /// Adds the typed IMoniker&lt;TEvaluation&gt; view to the indexed base; the constructors forward
  /// unchanged.
  /// </summary>
  public abstract class ImplicitEvalMonikerBase<TParent, TIndex, TEvaluation> : ImplicitEvalMonikerBase<TParent, TIndex>, IMoniker<TEvaluation>
    where TParent : class, IEvaluation
    where TEvaluation : class, IEvaluation
  {
    protected ImplicitEvalMonikerBase()
    {
    }

    protected ImplicitEvalMonikerBase(IHasImplicitEvalIndex<TIndex> eval)
      : base(eval)
    {
    }

    protected ImplicitEvalMonikerBase(IMoniker<TParent> parentMoniker, TIndex index)
      : base(parentMoniker, index)
    {
    }

    TEvaluation IMoniker<TEvaluation>.Resolve(IEvalContext context)
    {
      return Resolve(context) as TEvaluation;
    }

    ICollection<TEvaluation> IMoniker<TEvaluation>.ResolveSurvivors(IEvalContext context)
    {
      return CollectionHelper.Filter<IEvaluation, TEvaluation>(ResolveSurvivors(context));
    }
  }
}
