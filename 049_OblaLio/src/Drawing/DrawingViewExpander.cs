/*
 * Adds a resizable frame around a drawing view: an expander whose box is the view's own bounds
 * grown to at least its minimum size, with eight handles on its corners and edge midpoints. Each
 * handle is addressed by an (x, y) pair in {-1, 0, 1}² without (0, 0), and that pair is its index
 * in the expander, its moniker key and its ordering when hits are compared. Handle geometry
 * depends on the expander's bounding box, which depends on the parent view's box and on the
 * minimum size kept in the definition. Deleting any handle deletes the whole expander.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
  /// <summary>
  /// Draw hooks for handles: they are drawn on screen but not when printing, and hit testing runs
  /// against the same polyline that is drawn.
  /// </summary>
  [Extension(typeof(IDrawingViewExpanderHandle))]
  class DrawingViewExpanderHandleDrawMethods : IDrawMethods {
    public void Draw(DrawMethodsParams data) {
      if(data.Scene.IsPrinting)
        return;
      IDrawingViewExpanderHandle handle = data.Master as IDrawingViewExpanderHandle;
      if(handle == null)
        return;
      // Line width is 2 normally and 3 when a selection style is set.
      data.Scene.DrawPolyline(handle.GetHandleLines(), false, System.Drawing.Color.Blue, data.SelectionStyle.IsEmpty ? 2 : 3);
    }
    public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay) {
      IDrawingViewExpanderHandle handle = subject as IDrawingViewExpanderHandle;
      if(handle == null)
        return SelectionHit.Empty;
      Point3D point;
      if(CursorRay.IsSelectPolyline(cursorRay, handle.GetHandleLines(), out point)) {
        // The hit parameter is the hit point's position projected onto the cursor ray.
        return new SelectionHit(handle, point, ((IHasCurve)cursorRay.Ray).ProjectPoint(point).Param);
      }
      return SelectionHit.Empty;
    }
    public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) {
      // Returning true makes handles act as leaves for hit testing.
      return true;
    }
    public bool RenderingIsClipped {
      get { return false; }
    }
  }

  /// <summary>
  /// Resolves a handle through its parent expander's moniker plus the handle's (x, y) pair, so it
  /// is resolvable exactly when the parent is.
  /// </summary>
  [Serializable]
  class DrawingViewExpanderHandleMoniker<TEvaluation> : ImplicitEvalMonikerBase<IDrawingViewExpander, Pair<int, int>, TEvaluation> where TEvaluation : class, IEvaluation {
    public DrawingViewExpanderHandleMoniker() { }
    public DrawingViewExpanderHandleMoniker(IDrawingViewExpanderHandle handle)
      : base(handle) { }
    public DrawingViewExpanderHandleMoniker(IMoniker<IDrawingViewExpander> parentMoniker, Pair<int, int> index)
      : base(parentMoniker, index) { }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) {
      return ((IMoniker)ParentMoniker).IsResolvable(doc, def);
    }
    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
      return new DrawingViewExpanderHandleMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
    }
    protected override IEvaluation GetObjectFromParent(IDrawingViewExpander parent, Pair<int, int> index) {
      return parent.GetHandle(index);
    }
  }

  class DrawingViewExpanderHandle : ImplicitEvaluation<IDrawingViewExpanderHandle>, IDrawingViewExpanderHandle, ISelectionHitComparable {
    private readonly Pair<int, int> position;

    public DrawingViewExpanderHandle(IDrawingViewExpander parent, Pair<int, int> position)
      : base(parent) {
      this.position = position;
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
      return new DrawingViewExpanderHandleMoniker<TEvaluation>(this);
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return null;
    }

    #region IDrawingViewExpanderHandle Members

    public Pair<int, int> HandlePosition {
      get { return position; }
    }

    public new IDrawingViewExpander Parent {
      get { return (IDrawingViewExpander)base.Parent; }
      set { base.Parent = value; }
    }

    public Point3D[] GetHandleLines() {
      Point3D center = Parent.GetBoundingBox(Matrix.Identity).Center;
      Vector size = Parent.ActualSize;
      double length = 0.01;
      // ActualSize is a half extent, so a position of ±1 lands on an edge of the box and 0 stays
      // on the centre line.
      Point3D alongPoint = center + position.First * Direction.DirX * size.X + position.Second * Direction.DirY * size.Y;
      // Top and bottom midpoints get a short horizontal tick and left and right midpoints a
      // vertical one; both are 0.01 long and centred on the point.
      if(position.First == 0) {
        return new Point3D[] { alongPoint - 0.5 * length * Direction.DirX, alongPoint + 0.5 * length * Direction.DirX };
      }
      else if(position.Second == 0) {
        return new Point3D[] { alongPoint - 0.5 * length * Direction.DirY, alongPoint + 0.5 * length * Direction.DirY };
      }
      else {
        // Corners get an L through the corner point whose arms point inward; for (1, 1) they go to
        // the corner minus 0.005 in Y and minus 0.005 in X.
        return new Point3D[] { alongPoint - 0.5 * length * position.Second * Direction.DirY, alongPoint, alongPoint - 0.5 * length * position.First * Direction.DirX };
      }
    }

    #endregion


    #region IHasImplicitEvalIndex<Pair<int,int> > Members

    public Pair<int, int> ImplicitEvalIndex {
      get { return position; }
    }

    #endregion

    #region IHasMoniker<IDrawingViewExpanderHandle> Members

    public IMoniker<IDrawingViewExpanderHandle> Moniker {
      get { return GetMoniker<IDrawingViewExpanderHandle>(Context); }
    }

    public IMoniker<IDrawingViewExpanderHandle> GetTargetMoniker(IEvalContext sourceContext) {
      return GetMoniker<IDrawingViewExpanderHandle>(sourceContext);
    }

    #endregion

    #region IHasImplicitEvalIndex Members

    IComparable IHasImplicitEvalIndex.ImplicitEvalIndex {
      get { return ImplicitEvalIndex; }
    }

    #endregion

    #region ISelectionHitComparable Members

    // for selecting drawing view handles
    public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
      // Only handles of the same expander are ranked, by their position pairs; any other hit
      // counts as equal.
      DrawingViewExpanderHandle otherHandle = other.Target as DrawingViewExpanderHandle;
      if(otherHandle == null)
        return 0;
      if(otherHandle.Parent != Parent)
        return 0;
      return ((IComparable<Pair<int, int>>)position).CompareTo(otherHandle.position);
    }

    #endregion
  }

  class DrawingViewExpander : Evaluation, IDrawingViewExpander, IDeleteParent {
    public const double WidthFactor = 1 / 6.0;
    public const double HeightFactor = 1 / 6.0;
    /// <summary>
    /// Eight handles, one for each neighbour of the centre cell.
    /// </summary>
    private readonly DrawingViewExpanderHandle[] handles = new DrawingViewExpanderHandle[8];
    protected internal DrawingViewExpander(IEvalContext context, IDefinition def)
      : base(context, def) {
      int i = 0;
      // Filled x-major, so (-1,-1) is 0, (0,1) is 4 and (1,1) is 7; GetHandle's formula depends on
      // this order.
      foreach(int x in Walk.Over(-1, 0, 1)) {
        foreach(int y in Walk.Over(-1, 0, 1)) {
          if(x == 0 && y == 0)
            continue;
          handles[i++] = new DrawingViewExpanderHandle(this, new Pair<int, int>(x, y));
        }
      }
    }

    /// <summary>
    /// Starts from the largest absolute minimum size among the other views' single expanders, each
    /// carried into this view's orientation.
    /// </summary>
    public static IDrawingViewExpander Create(IDrawingView drawingView) {
      double parentWidth = drawingView.Parent.Width;
      double parentHeight = drawingView.Parent.Height;
      Vector point = Vector.Zero;
      foreach(IDrawingView other in drawingView.Parent.Views) {
        if(other == drawingView)
          continue;
        IDrawingViewExpander expander;
        if(CollectionHelper.TryGetSingleMember(other.GetChildren<IDrawingViewExpander>(), out expander)) {
          Vector point2 = drawingView.Orientation.Transform * other.Orientation.Transform.Inverse * expander.MinimumSize;
          point = new Vector(Math.Max(point.X, Math.Abs(point2.X)), Math.Max(point.Y, Math.Abs(point2.Y)), 0);
        }
      }
      // An axis still at zero falls back to one sixth of the parent sheet size, so a 300-wide
      // sheet gives 50.
      point = new Vector(Accuracy.LengthIsZero(point.X) ? parentWidth * WidthFactor : point.X, Accuracy.LengthIsZero(point.Y) ? parentHeight * HeightFactor : point.Y, 0);
      IDrawingViewExpanderDef def = new DrawingViewExpanderDef(drawingView.Definition, point);
      return def.GetEvaluation(drawingView.Context);
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance) {
      return null;
    }

    public bool HandleChildDeletion(IEvaluation child) {
      // A handle can't exist alone, so removing one removes the expander and reports the deletion
      // as handled.
      if(child is DrawingViewExpanderHandle) {
        Delete();
        return true;
      }
      return false;
    }

    #region IDrawingViewExpander Members

    public new IDrawingView Parent {
      get { return (IDrawingView)base.Parent; }
      set { base.Parent = value; }
    }

    public new IDrawingViewExpanderDef Definition {
      get { return (IDrawingViewExpanderDef)base.Definition; }
    }

    public Vector MinimumSize {
      get { return Definition.MinimumSize; }
      set { Definition.MinimumSize = value; }
    }

    public Vector ActualSize {
      get {
        Box bbox = GetBoundingBox(Matrix.Identity);
        if(bbox.IsEmpty)
          return Vector.Zero;
        // Half extents in X and Y only, with Z dropped.
        Vector bMax = bbox.Max - bbox.Center;
        return new Vector(bMax.X, bMax.Y, 0);
      }
    }

    public Box GetBoundingBox(Matrix trans) {
      var bbox = Parent.GetBoundingBox(trans);
      var size = trans * Definition.MinimumSize;
      // An empty view box is centred on the view's placement position instead.
      Point3D center = bbox.IsEmpty ? Parent.Placement.Position : bbox.Center;
      // Grows the box to span at least twice the minimum size around the centre, then inflates it
      // by the view's margin scaled by the transform.
      bbox += center + size;
      bbox += center - size;
      return bbox.Inflate(Parent.ViewBoundingBoxEnlargementInflation * trans.Scale);
    }

    public IDrawingViewExpanderHandle GetHandle(Pair<int, int> index) {
      // Maps row-major 3×3 cells to the eight slots: (0, 1) gives 5, and because slot 4 would be
      // the skipped centre it becomes 4. (0, 0) maps to slot 4, the (0, 1) handle.
      int i = (3 * (index.First + 1) + (index.Second + 1));
      if(i > 4)
        i--;
      return handles[i];
    }
    #endregion

    #region IEvaluation Members

    public override System.Collections.Generic.IList<T> GetChildren<T>() {
      return ListHelper.Create(Walk.Filter<T>(handles));
    }

    #endregion

    #region IHasMoniker<IDrawingViewExpander> Members

    public IMoniker<IDrawingViewExpander> Moniker {
      get { return GetMoniker<IDrawingViewExpander>(Context); }
    }

    public IMoniker<IDrawingViewExpander> GetTargetMoniker(IEvalContext sourceContext) {
      return GetMoniker<IDrawingViewExpander>(sourceContext);
    }

    #endregion
  }
}
