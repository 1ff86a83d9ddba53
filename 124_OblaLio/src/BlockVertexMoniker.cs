/*
 * Provides a serializable handle that finds a block vertex again by the moniker of its blocking
 * and the vertex hexa number. Resolve resolves the blocking, then returns the first vertex in its
 * BlockVertices whose HexaNumber matches, or null when none does or the blocking cannot be
 * resolved. Equality and hashing combine the blocking moniker with the number. The untyped
 * resolution members and several IMoniker queries throw NotSupportedException.
 */
using System;
using OblaLio.Geometry;
using OblaLio.BlockModeler;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  [Serializable]
  public class BlockVertexMoniker<TEvaluation> : IMoniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    readonly IMoniker<IBlocking> blockingMoniker;
    readonly int hexaNum;
    public BlockVertexMoniker(IMoniker<IBlocking> blockingMoniker, int hexaNum)
    {
      this.blockingMoniker = blockingMoniker;
      this.hexaNum = hexaNum;
    }

    /// <summary>
    /// Leaves the blocking moniker null and the number zero.
    /// </summary>
    protected BlockVertexMoniker() { }

    public override string ToString()
    {
      return "BlockVertexMoniker: blockingMoniker {" + blockingMoniker + "}, Vertex {" + hexaNum + "}";
    }
    public override bool Equals(Object obj)
    {
      // A moniker of a different TEvaluation is never equal, even when it points at the same
      // vertex.
      BlockVertexMoniker<TEvaluation> tmp = obj as BlockVertexMoniker<TEvaluation>;
      if (tmp == null) return false;
      return tmp.blockingMoniker.Equals(this.blockingMoniker) && tmp.hexaNum.Equals(this.hexaNum);
    }

    public override int GetHashCode()
    {
      return this.blockingMoniker.GetHashCode() ^ this.hexaNum.GetHashCode();
    }

    public TEvaluation Resolve(IEvalContext context)
    {
      IBlocking blocking = blockingMoniker.Resolve(context);
      if (blocking == null) return null;
      return this.GetBlockVertexForBlocking(blocking);
    }

    private TEvaluation GetBlockVertexForBlocking(IBlocking blocking)
    {
      // Stops at the first vertex with the number. If several share it, later ones cannot be
      // reached.
      foreach (IBlockVertex blkVert in blocking.BlockVertices)
      {
        if (blkVert.HexaNumber == this.hexaNum)
          return blkVert as TEvaluation;
      }
      return null;
    }

    public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // Maps each surviving blocking through the same number lookup.
      return blockingMoniker.ResolveSurvivors(context).ConvertAll(this.GetBlockVertexForBlocking);
    }

    IEvaluation IMoniker.Resolve(IEvalContext context) { throw new NotSupportedException(); }
    ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context) { throw new NotSupportedException(); }
    public bool IsDirectlyResolvable(IDocument doc, IDefinition def) { throw new NotSupportedException(); }
    public bool ResolvesTo(IEvaluation eval) { throw new NotSupportedException(); }
    public bool HasInterDocRelationship { get { throw new NotSupportedException(); } }
    public InterDocRelationship InterDocRelationship { get { throw new NotSupportedException(); } }
    public bool SupportsMonikerSurvivors { get { throw new NotSupportedException(); } }

    public bool IsResolvable(IDocument doc, IDefinition def)
    {
      return this.blockingMoniker.IsResolvable(doc, def);
    }

    public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
      where TOtherEvaluation : class, IEvaluation
    {
      // Carries the same blocking moniker and number over to the other evaluation type.
      return new BlockVertexMoniker<TOtherEvaluation>(this.blockingMoniker, this.hexaNum);
    }

    public bool IsCanonical
    {
      // Reports canonical in every case, whatever the fields hold.
      get { return true; }
    }
  }
}
