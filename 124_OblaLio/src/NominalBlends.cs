/*
 * Models a tree of blend operations on a nominal body, where each node keeps its own faces and
 * reaches its descendants' faces by recursing through children. Face queries such as Contains,
 * ChildrenContains and AddFace all rely on AllFaces, which rebuilds a set from the whole subtree
 * on every call. Offset data is filled in by StoreUpOffsetRelation, which walks down from the node
 * it is called on. Until it has run, GetThickness, IsOffsetChild, OffsetChild and IsBaseLineChain
 * see empty containers and report nothing. CopyDataTo carries one node's own state to a clone,
 * while the base Clone rebuilds the children.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Collections;
namespace OblaLio
{
  /// <summary>
  /// Represents a Blend operation on a nominal body.
  /// </summary>
  public abstract class NominalBlends : BaseBlends<INominalBlends>, INominalBlends
  {
    public abstract bool Merge(INominalBlends other);

    /// <summary>
    /// Returns whether this blends shares any face with the other nominal blends
    /// </summary>
    /// <param name="other">other NominalBlends</param>
    /// <returns>boolean</returns>
    public bool IsInConflict(INominalBlends other)
    {
      // Only this node's own faces are compared, not its children's. The loop returns on the first
      // shared face, and an empty face list gives false.
      foreach (var nomFace in this.NominalFaces)
      {
        if (other.NominalFaces.Contains(nomFace))
        {
          return true;
        }
      }
      return false;
    }
    public bool IsOffsetChain
    {
      get { return isOffsetChain; }
      set { isOffsetChain = value; }
    }
    public bool IsOffsetChild
    {
      get
      {
        if (!IsOffsetChain)
        {
          return false;
        }
        //only child which has same blend type could be offseted.
        if (Parent == null || !Parent.IsOffsetChain || BlendType != Parent.BlendType)
        {
          return false;
        }
        // The parent's faceToOffset map is filled by its StoreUpOffsetRelation. This node is an
        // offset child as soon as any one of its own faces has an entry there.
        foreach (var face in NominalFaces)
        {
          double thickness = 0;
          // The thickness value itself is discarded; only whether the face has an entry matters.
          if (this.parent.GetThickness(face, out thickness))
          {
            return true;
          }
        }
        return false;
      }
    }
    public bool IsOffsetParent
    {
      get
      {
        // This is recomputed on each access by scanning the children through OffsetChild.
        return OffsetChild != null;
      }
    }
    public INominalBlends OffsetChild
    {
      get
      {
        if (!IsOffsetChain)
        {
          return null;
        }

        // The first child in list order that qualifies is returned, and any later qualifying
        // children are ignored.
        foreach (var child in children)
        {
          if (child.IsOffsetChild)
          {
            return child;
          }
        }
        return null;
      }
    }
    public bool IsBaseLineChain
    {
      get
      {
        // baseLineFaces holds the baseline face of every relationship recorded by
        // StoreUpOffsetRelation.
        foreach (var face in NominalFaces)
        {
          if (baseLineFaces.Contains(face))
          {
            return true;
          }
        }
        return false;
      }
    }
    public bool GetThickness(IEvaluation evaluation, out double thickness)
    {
      // evaluation must be a non-null INominalFace. Otherwise the cast yields null and
      // Dictionary.TryGetValue throws ArgumentNullException.
      var face = evaluation as INominalFace;
      return faceToOffset.TryGetValue(face, out thickness);
    }
    public bool IsConstant { get { return isConstant; } }
    public bool IsLinearVarRad { get { return isLinearVarRad; } set { isLinearVarRad = value; } }
    public OblaLio.Collections.Set<INominalFace> AllFaces
    {
      get
      {
        // A new set is built on every call, so callers may modify it freely, as ChildrenContains
        // does. Descendant faces are added first, then this node's own faces.
        var faceSet = new OblaLio.Collections.Set<INominalFace>();
        foreach (var bb in children)
        {
          faceSet.AddRange(bb.AllFaces);
        }
        faceSet.AddRange(this.NominalFaces);
        return faceSet;
      }
    }
    public virtual ICollection<INominalFace> NominalFaces
    {
      get
      {
        // When faces is null or empty, the EmptyCollection instance is returned instead, so
        // callers can iterate without a null check.
        if (faces != null && faces.Count != 0)
        {
          return faces;
        }
        return EmptyCollection<INominalFace>.Default;
      }
    }
    /// <summary>
    /// Determines if param face is part of its blends or a child's blends
    /// </summary>
    /// <param name="nomFace"></param>
    /// <returns></returns>
    public bool Contains(INominalFace nomFace)
    {
      // Because this goes through AllFaces, each call rebuilds the set for the whole subtree.
      if (AllFaces.Contains(nomFace))
      {
        return true;
      }

      return false;
    }
    public bool ChildrenContains(ICollection<INominalFace> nomFaces)
    {
      //faces of the children only
      var allChildFace = AllFaces;
      // Removing this node's own faces leaves the descendant faces. For example, with own {A} and
      // children {B, C}: {B} gives true, {A, B} gives false, and an empty input gives true.
      allChildFace.RemoveRange(NominalFaces);
      // With no descendant faces the result is false, even when nomFaces is empty.
      if (allChildFace.Count == 0) { return false; }
      foreach (var nf in nomFaces)
      {
        if (!allChildFace.Contains(nf))
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Determines if param face is part of its blends or a parent's blends
    /// </summary>
    /// <param name="nomFace"></param>
    /// <returns></returns>
    public bool ThisOrParentContains(INominalFace nomFace)
    {
      //return this case
      if (this.NominalFaces.Contains(nomFace))
      {
        return true;
      }
      //return parent case
      return parent != null && parent.ThisOrParentContains(nomFace);
    }

    public void AddFace(INominalFace nomFace)
    {
      // The duplicate check covers this node and all its descendants, so a face already held by a
      // child is not added here. Parents are not checked.
      if (!Contains(nomFace))
      {
        if (faces == null)
        {
          faces = new List<INominalFace>();
        }
        faces.Add(nomFace);
      }
    }

    public virtual void RemoveFace(INominalFace nomFace)
    {
      // The face is removed from this node and then, recursively, from every descendant.
      if (faces != null && faces.Contains(nomFace))
      {
        faces.Remove(nomFace);
      }
      foreach (var blend in children)
      {
        blend.RemoveFace(nomFace);
      }
    }

    public virtual ICollection<INominalEdge> AllEdges
    {
      get
      {
        // In this implementation the node contributes no edges of its own; only the children's
        // edges are gathered.
        var edgeSet = new List<INominalEdge>();
        foreach (var bb in children)
        {
          edgeSet.AddRange(bb.AllEdges);
        }
        return edgeSet;
      }
    }

    public virtual void RemoveEdge(INominalEdge nomEdge)
    {
      foreach (var blend in children)
      {
        blend.RemoveEdge(nomEdge);
      }
    }

    public virtual bool TryGetFaces(INominalEdge nomEdge, out Set<INominalFace> nomFaces)
    {
      // The out value starts as null, and the first child in list order that reports a match wins.
      nomFaces = null;
      foreach (var child in children)
      {
        if (child.TryGetFaces(nomEdge, out nomFaces))
        {
          return true;
        }
      }
      return false;
    }

    public virtual bool TryGetEdge(INominalFace nomFace, out INominalEdge nomEdge)
    {
      nomEdge = null;
      foreach (var child in children)
      {
        if (child.TryGetEdge(nomFace, out nomEdge))
        {
          return true;
        }
      }
      return false;
    }

    public void StoreUpOffsetRelation()
    {
      // Fresh containers replace the old ones, so repeated calls do not keep stale relations.
      offsetFaces = new List<Pair<INominalFace, INominalFace>>();
      faceToOffset = new Dictionary<INominalFace, double>();
      baseLineFaces = new Set<INominalFace>();

      foreach (var rel in GetOffsetRelationships())
      {
        if (rel.FirstFace != null && rel.SecondFace != null)
        {
          // Only relationships with both faces set are recorded, and both faces map to the same
          // offset. A face that appears in several relationships keeps the offset of the last one.
          offsetFaces.Add(new Pair<INominalFace, INominalFace>(rel.FirstFace, rel.SecondFace));
          faceToOffset[rel.FirstFace] = rel.Offset;
          faceToOffset[rel.SecondFace] = rel.Offset;
          baseLineFaces.Add(rel.BaselineFace);
        }
      }

      foreach (var blend in children)
      {
        // The recursion means that a single call on the root fills in every node in the tree.
        blend.StoreUpOffsetRelation();
      }
    }
    public void GetUnRemovedNomFaces(ICollection<INominalFace> leftNomFaces)
    {
      // A node that is not removed adds all undeleted faces of its subtree and stops there.
      // Removed nodes defer to their children. For example, if the root is removed and child1 is
      // not, child1's whole subtree is collected.
      if (!IsRemoved)
      {
        foreach (INominalFace nf in AllFaces)
        {
          if (!nf.IsDeleted)
          {
            leftNomFaces.Add(nf);
          }
        }
        return;
      }
      foreach (var child in children)
      {
        child.GetUnRemovedNomFaces(leftNomFaces);
      }
    }
    /// <summary>
    /// Copy data to new cloned chain
    /// </summary>
    /// <param name="newChain">new cloned chain</param>
    protected void CopyDataTo(NominalBlends newChain)
    {
      if (newChain == null)
      {
        return;
      }
      // The face list is copied, so later edits on the clone leave the original untouched.
      // Children and the parent are not copied here.
      newChain.faces = faces == null ? null : new List<INominalFace>(faces);
      newChain.isConstant = isConstant;
      newChain.isLinearVarRad = isLinearVarRad;
      newChain.signedRadOrDist = signedRadOrDist;
      newChain.removed = removed;
      // The pair list is new, but its Pair entries are shared with the original.
      newChain.offsetFaces = new List<Pair<INominalFace, INominalFace>>(offsetFaces);
      newChain.faceToOffset = new Dictionary<INominalFace, double>(faceToOffset);
      newChain.baseLineFaces = new Set<INominalFace>(baseLineFaces);
      newChain.isOffsetChain = isOffsetChain;
    }

    protected OblaLio.Collections.Set<IOffsetRelationship> GetOffsetRelationships()
    {
      var relationships = new OblaLio.Collections.Set<IOffsetRelationship>();
      foreach (var face in NominalFaces)
      {

        // Deleted faces are skipped, and a null result from FindRelationships adds nothing.
        if (!face.IsDeleted)
        {
          var faceRels = OffsetRelationshipHelper.FindRelationships(face, null);
          if (faceRels != null)
          {
            relationships.AddRange(faceRels);
          }
        }
      }
      return relationships;
    }


    protected bool isConstant;
    protected bool isLinearVarRad;
    protected ICollection<INominalFace> faces;

    /// <summary>If there are at least two blends with same offseted radius, these blends are organized into offset chain.
    /// This flag is used to mark whether this node has been organized into offset chain.</summary>
    protected bool isOffsetChain;

    public static double AngularThreshold { get { return 10; } }
    protected List<Pair<INominalFace, INominalFace>> offsetFaces = new List<Pair<INominalFace, INominalFace>>();
    protected Dictionary<INominalFace, double> faceToOffset = new Dictionary<INominalFace, double>();
    protected Set<INominalFace> baseLineFaces = new Set<INominalFace>();

    /// <summary>
    /// New nodes start with removed set to true. GetUnRemovedNomFaces therefore skips such a node
    /// and descends to its children until IsRemoved is set to false.
    /// </summary>
    protected NominalBlends()
    {
      faces = null;
      isConstant = true;
      isLinearVarRad = true;
      signedRadOrDist = 0;
      removed = true;
    }
  }
}
