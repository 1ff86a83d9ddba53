/*
 * Provides a serializable handle that finds a block edge again later. It names the owning blocking
 * by its own moniker and the edge by the hexa numbers of its start and end vertices plus a middle
 * number. Resolve first resolves the blocking, then scans its edges for the first whose start and
 * end numbers match in that order. The middle number takes part in equality, hashing and text, but
 * not in the lookup. The untyped resolution members and several IMoniker queries throw
 * NotSupportedException.
 */
using System;
using OblaLio.Geometry;
using OblaLio.BlockModeler;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  [Serializable]
  public class BlockEdgeMoniker<TEvaluation> : IMoniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    readonly IMoniker<IBlocking> blockingMoniker;
    readonly int startVertexNumber;
    readonly int endVertexNumber;
    readonly int midVertexNumber;
    public BlockEdgeMoniker(IMoniker<IBlocking> blockingMoniker, int startVertexNumber, int endVertexNumber, int midVertexNumber)
    {
      this.blockingMoniker = blockingMoniker;
      this.startVertexNumber = startVertexNumber;
      this.endVertexNumber = endVertexNumber;
      this.midVertexNumber = midVertexNumber;
    }

    /// <summary>
    /// Leaves every field at its default: a null blocking moniker and zero numbers.
    /// </summary>
    protected BlockEdgeMoniker() { }

    public override string ToString()
    {
      return "BlockEdgeMoniker: blockingMoniker {" + blockingMoniker + "}, Edge {" + startVertexNumber + " " + endVertexNumber + " " + midVertexNumber + "}";
    }
    public override bool Equals(Object obj)
    {
      // A moniker of a different TEvaluation is never equal, even with the same fields.
      BlockEdgeMoniker<TEvaluation> that = obj as BlockEdgeMoniker<TEvaluation>;
      if (that == null) return false;
      return that.blockingMoniker.Equals(this.blockingMoniker) &&
        that.startVertexNumber == this.startVertexNumber && that.endVertexNumber == this.endVertexNumber && that.midVertexNumber == this.midVertexNumber;
    }

    public override int GetHashCode()
    {
      // XOR ignores order, so start 3 and end 7 hashes the same as start 7 and end 3, although the
      // two are not equal.
      return this.blockingMoniker.GetHashCode() ^ startVertexNumber.GetHashCode() ^ endVertexNumber.GetHashCode() ^ midVertexNumber.GetHashCode();
    }

    public TEvaluation Resolve(IEvalContext context)
    {
      IBlocking blocking = blockingMoniker.Resolve(context);
      if (blocking == null) return null;
      return this.GetBlockEdgeForBlocking(blocking);
    }

    /// <summary>
    /// Direction matters: an edge stored from 7 to 3 does not match 3 and 7. Returns null when
    /// nothing matches or when the matched edge is not a TEvaluation.
    /// </summary>
    private TEvaluation GetBlockEdgeForBlocking(IBlocking blocking)
    {
      foreach (IBlockEdge blkEdge in blocking.BlockEdges)
      {
        if (blkEdge.StartVertex.HexaNumber == this.startVertexNumber && blkEdge.EndVertex.HexaNumber == this.endVertexNumber)
          return blkEdge as TEvaluation;
      }
      return null;
    }

    public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // Maps each surviving blocking through the same first-match lookup.
      return blockingMoniker.ResolveSurvivors(context).ConvertAll(this.GetBlockEdgeForBlocking);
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

    /// <summary>
    /// Copies all four identifying values unchanged. The new type is not checked against the edge
    /// it would resolve to.
    /// </summary>
    public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
      where TOtherEvaluation : class, IEvaluation
    {
      return new BlockEdgeMoniker<TOtherEvaluation>(this.blockingMoniker, this.startVertexNumber, this.endVertexNumber, this.midVertexNumber);
    }

    public bool IsCanonical
    {
      get { return true; }
    }
  }
}
