/*
 * Provides a moniker for a mesh that resolves to nothing: Resolve returns null and IsResolvable
 * returns false for any input. It carries no state, so ConvertToTypedMoniker only creates a fresh
 * instance for the other evaluation type, and IsCanonical is fixed at true.
 */
using System;
using System.Collections.Generic;


namespace OblaLio
{    
  [Serializable]
  public class MeshMoniker<TEvaluation> : IMoniker<TEvaluation>, IMoniker where TEvaluation : class, IEvaluation
  {
    public MeshMoniker()
    {
    }

    /// <summary>
    /// Null for every context; when this moniker is the mesh moniker of an
    /// ImplicitMeshPointMoniker, that moniker's Resolve also returns null.
    /// </summary>
    public TEvaluation Resolve(IEvalContext context)
    {
      return null;
    }
    public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
    {
      throw new NotImplementedException();
    }

    #region IMoniker<IEvaluation> Members

    IEvaluation IMoniker.Resolve(IEvalContext context)
    {
      throw new NotImplementedException();
    }

    ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
    {
      throw new NotImplementedException();
    }

    public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      throw new NotImplementedException();
    }

    public bool ResolvesTo(IEvaluation eval)
    {
      throw new NotImplementedException();
    }

    public bool HasInterDocRelationship { get { throw new NotImplementedException(); } }
    public InterDocRelationship InterDocRelationship { get { throw new NotImplementedException(); } }
    public bool SupportsMonikerSurvivors { get { throw new NotImplementedException(); } }

    #endregion



    #region IMoniker Members

    public bool IsResolvable(IDocument doc, IDefinition def)
    {
      return false;
    }

    public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
    {
      // Nothing is copied, since the class holds no fields.
      return new MeshMoniker<TOtherEvaluation>();
    }

    /// <summary>
    /// Returns true iff this type of Moniker needs to be written in the persistence group
    /// </summary>
    public bool IsCanonical { get => true; }

    #endregion
  }
}
