/*
 * Provides a serializable handle that finds a block face again by the moniker of its blocking and
 * a string face key. Resolve resolves the blocking, then returns the first face whose FaceKey
 * equals the stored key, compared ordinally and case-sensitively. Equality and hashing use both
 * the blocking moniker and the key. The untyped resolution members and several IMoniker queries
 * throw NotSupportedException.
 */
using System;
using OblaLio.Geometry;
using OblaLio.BlockModeler;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
  [Serializable]
  public class BlockFaceMoniker<TEvaluation> : IMoniker<TEvaluation>
    where TEvaluation : class, IEvaluation
  {
    readonly IMoniker<IBlocking> blockingMoniker;
    readonly string faceKey;
    public BlockFaceMoniker(IMoniker<IBlocking> blockingMoniker, string faceKey)
    {
      this.blockingMoniker = blockingMoniker;
      this.faceKey = faceKey;
    }

    /// <summary>
    /// Leaves the blocking moniker and the face key null.
    /// </summary>
    protected BlockFaceMoniker() { }

    public override string ToString()
    {
      return "BlockFaceMoniker: blockingMoniker {" + blockingMoniker + "}, Face {" + faceKey + "}";
    }

    public override bool Equals(Object obj)
    {
      BlockFaceMoniker<TEvaluation> that = obj as BlockFaceMoniker<TEvaluation>;
      if (that == null) return false;
      // Comparison is ordinal and case-sensitive. A null faceKey on the other moniker throws
      // NullReferenceException here.
      return that.blockingMoniker.Equals(this.blockingMoniker) && that.faceKey.Equals(this.faceKey);
    }

    public override int GetHashCode()
    {
      return this.blockingMoniker.GetHashCode() ^ faceKey.GetHashCode();
    }

    public TEvaluation Resolve(IEvalContext context)
    {
      IBlocking blocking = blockingMoniker.Resolve(context);
      if (blocking == null) return null;
      return this.GetBlockFaceForBlocking(blocking);
    }

    private TEvaluation GetBlockFaceForBlocking(IBlocking blocking)
    {
      // Scans faces in the blocking's own order and stops at the first key match. A
      // non-TEvaluation match yields null.
      foreach (IBlockFace blkFace in blocking.BlockFaces)
      {
        if (blkFace.FaceKey == this.faceKey)
          return blkFace as TEvaluation;
      }
      return null;
    }

    public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // Maps each surviving blocking through the same key lookup.
      return blockingMoniker.ResolveSurvivors(context).ConvertAll(this.GetBlockFaceForBlocking);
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
      // Carries the same blocking moniker and key over to the other evaluation type.
      return new BlockFaceMoniker<TOtherEvaluation>(this.blockingMoniker, this.faceKey);
    }

    public bool IsCanonical
    {
      get { return true; }
    }
  }
}
