using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// Node of a parent-child blend tree; TBlends is the concrete interface so children and parent
  /// are typed as the same kind of blend.
  /// </summary>
  public abstract class BaseBlends<TBlends> : IBaseBlends<TBlends> where TBlends : class, IBaseBlends<TBlends>
  {
    public abstract BlendType BlendType { get; }
    public double SignedRadOrDist { get { return signedRadOrDist; } }
    public bool IsRemoved { get { return removed; } set { removed = value; } }

    public bool HasChildren
    {
      get
      {
        return children != null && children.Count != 0;
      }
    }
    /// <para> Flattens the hierarchy of BaseBlends and collects all of the blends deriving from type T together with their depth in the hierarchy </para>
    /// <para> For example, if a hierarchy of BaseBlends contained 6 instances of IRoundBlends, calling Children<IRoundBlends>() on the top level BaseBlends would collect all 6 IRoundBlends </para>
    public void Children<T>(Dictionary<T, int> children, int thisLevel) where T : class
    {
      // Children are visited before this node is recorded, so within the dictionary a node appears
      // after its descendants; an existing key is overwritten with this level.
      foreach (TBlends bb in this.children)
      {
        ((IHasChildrenBlends<TBlends>)bb).Children<T>(children, thisLevel + 1);
      }
      if (this is T)
      {
        children[this as T] = thisLevel;
      }
    }

    /// <para> Flattens the hierarchy of BaseBlends and collects all of the blends deriving from type T </para>
    /// <para> For example, if a hierarchy of BaseBlends contained 6 instances of IRoundBlends, calling Children<IRoundBlends>() on the top level BaseBlends would collect all 6 IRoundBlends </para>
    public void Children<T>(IList<T> children) where T : class
    {
      // Descendants are appended before this node, giving a post-order list: leaves first, the
      // node on which this was called last.
      foreach (TBlends bb in this.children)
      {
        ((IHasChildrenBlends<TBlends>)bb).Children<T>(children);
      }
      if (this is T)
      {
        children.Add(this as T);
      }
    }

    /// <para> Places blend 'child' one level deeper in the hierarchy of blends </para>
    public void AddChild(TBlends child)
    {
      //This safeguard prevents a child from being added twice to the hierarchy
      if (!Contains(child))
      {
        // A child already anywhere below this node is skipped silently, so adding the same blend
        // twice neither duplicates it nor changes its parent.
        children.Add(child);
        // The back-link is set here only; the child is not removed from any previous parent's
        // list.
        child.Parent = this as TBlends;
      }
    }

    public TBlends Parent
    {
      get { return parent; }
      set
      {
        parent = value;
      }
    }

    public abstract bool Apply(INominalForm form, IReusableLabelTracker tracker);
    public abstract bool Delete(IReusableLabelTracker tracker, IModelerStatus status);

    /// <para> Determines if a nested block's child, grandchild or great grandchild, etc. is equal to 'other' </para>
    public bool Contains(TBlends other)
    {
      //This check is first assuming checking equality is faster than recursing down the chain
      if (this.children.Contains(other))
      {
        return true;
      }
      foreach (TBlends bb in children)
      {
        if (bb.Contains(other))
        {
          return true;
        }
      }
      return false;
    }

    public abstract TBlends IsolatedClone();

    /// <summary>
    /// A new blend starts out marked as removed with a zero radius or distance.
    /// </summary>
    protected BaseBlends()
    {
      signedRadOrDist = 0;
      removed = true;
    }

    public TBlends Clone()
    {
      // The shallow copy comes first and children are cloned recursively and attached through
      // AddChild, so each cloned child gets the new node as its parent.
      var rootChain = IsolatedClone();
      foreach (TBlends child in children)
      {
        // Null entries in the child list are skipped rather than copied.
        if (child != null)
        {
          var newChild = child.Clone();
          rootChain.AddChild(newChild);
        }
      }

      return rootChain;

    }

    protected bool removed;
    protected double signedRadOrDist;
    protected IList<TBlends> children = new List<TBlends>();
    protected TBlends parent;
  }
}
