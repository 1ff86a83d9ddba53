/*
 * StubMoniker<TEvaluation> is a moniker that never resolves: Resolve returns null, survivor lists
 * are empty and ResolvesTo is false. IsResolvable and IsDirectlyResolvable still report true, and
 * it claims no inter-document relationship. Converting it to another evaluation type builds a new
 * stub from this one through the copy constructor chain. AllowInStoredSelectionAttribute carries a
 * single flag that defaults to true.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  [Serializable]
  internal class StubMoniker : ExtensibleData
  {
    protected StubMoniker()
    {
    }

    protected StubMoniker(StubMoniker other)
      : base(other)
    {
    }
  }

  [Serializable]
  internal class StubMoniker<TEvaluation> : StubMoniker, IMoniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    protected StubMoniker()
    {
    }

    protected StubMoniker(StubMoniker other)
      : base(other)
    {
    }

    public TEvaluation Resolve(IEvalContext context)
    {
      return default(TEvaluation);
    }

    public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
    {
      return EmptyCollection<TEvaluation>.Default;
    }

    IEvaluation IMoniker.Resolve(IEvalContext context)
    {
      return null;
    }

    ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
    {
      return EmptyCollection<IEvaluation>.Default;
    }

    /// <summary>
    /// Reports true for any document and definition, although resolving still yields nothing.
    /// </summary>
    public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      return true;
    }

    public bool IsResolvable(IDocument doc, IDefinition def)
    {
      return true;
    }

    public bool ResolvesTo(IEvaluation eval)
    {
      return false;
    }

    public bool HasInterDocRelationship
    {
      get { return false; }
    }

    public InterDocRelationship InterDocRelationship
    {
      get { return null; }
    }

    public bool SupportsMonikerSurvivors
    {
      get { return false; }
    }

    public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
    {
      // Hands this instance to the StubMoniker(StubMoniker) constructor chain, which ends in
      // ExtensibleData(other), so the new typed stub is built from this one's base state.
      return new StubMoniker<TOtherEvaluation>(this);
    }

    public virtual bool IsCanonical
    {
      get { return true; }
    }
  }

  public class AllowInStoredSelectionAttribute : Attribute
  {
    private readonly bool isAllowed;
    /// <summary>
    /// The parameterless form marks the item as allowed.
    /// </summary>
    public AllowInStoredSelectionAttribute()
      : this(true)
    {
    }

    public AllowInStoredSelectionAttribute(bool isAllowed)
    {
      this.isAllowed = isAllowed;
    }

    public bool IsAllowed
    {
      get { return isAllowed; }
    }
  }
}
