/*
 * Holds a tree of display nodes, each with ordered attributes, primitives, child nodes, an
 * optional transform and optional texture data, and walks it recursively to render, hit-test along
 * a cursor ray, pick-box select and compute bounds. Two parallel sets of walks exist, V1 and V2,
 * and each reads the attributes in the same order: leading mapping attributes first, then filters
 * (V1) or a single ShowWhen (V2), then style attributes. Transforms accumulate downward, node
 * transform before mapping, while hit-testing carries the ray into local space with the inverses
 * and maps the found point back out. V2 rendering lazily creates one SceneGraphCache per node,
 * which also carries texture data, and Dispose releases it.
 */
namespace OblaLio.Display
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;

  using OblaLio.Collections;
  using OblaLio.Geometry;
  using OblaLio.UserInterface;

  using DxWrapper;
  using Box = OblaLio.Geometry.Box;
  using Matrix = OblaLio.Geometry.Matrix;

  [Serializable]
  public sealed class Graphic : Disposable
  {
    /// <summary>
    /// Null rather than an empty array when the style supplied no attributes, so every walk checks
    /// for null before indexing.
    /// </summary>
    readonly GraphicAttribute[] attributes;
    /// <summary>
    /// Null when no non-null primitive was given; together with a null graphics array this makes
    /// IsEmpty true.
    /// </summary>
    readonly Primitive[] primitives;
    readonly Graphic[] graphics;
    /// <summary>
    /// The constructor stores null instead of an identity matrix, so the walks can skip composing
    /// and inverting it; the Transform setter stores whatever it is given.
    /// </summary>
    Matrix transform;

    /// <summary>
    /// Copy of the texture stream's bytes; a non-null value makes V2 rendering route the texture
    /// through normalCache and hand it down to children.
    /// </summary>
    internal readonly byte[] texture;
    internal readonly TextureStyle textureStyle;

    [NonSerialized]
    internal SceneGraphCache normalCache;

    [NonSerialized]
    internal GraphicRange drawRange = GraphicRange.Default;

    [Conditional("DEBUG")]
    internal void CheckV1()
    {
      if (this.attributes != null)
      {
      }

      if (this.graphics != null)
      {
        foreach (Graphic graphic in this.graphics)
        {
        }
      }
    }

    /// <summary>
    /// Returns before touching the device when the node has no content, and children get the state
    /// and transform as they stand after this node's attributes, transform and mappings have been
    /// applied.
    /// </summary>
    internal void RenderV1(IGraphics render, double pixelSize, SelectionType selectionType, RenderState state, bool overlay, Matrix trans, bool pixelSpace, bool flatOn, int pass)
    {
      if (this.IsEmpty)
        return;

      int pos = 0;
      // Only leading mapping attributes are skipped here; the mapping itself is computed later,
      // once the node transform is known.
      this.SkipMapping(ref pos);

      // Style attributes are applied only when every leading filter accepts the selection type; if
      // a filter rejects, the node still draws with the inherited state.
      if ((this.attributes != null) && this.FilterIsSatisfied(selectionType, ref pos) && (pos < this.attributes.Length))
      {
        // The state is copied before style attributes change it, so the changes reach this node
        // and its children but never the caller's state or siblings.
        state = state.Copy();

        while (pos < this.attributes.Length)
        {
          StyleAttribute styleAttribute = this.attributes[pos] as StyleAttribute;
          if (styleAttribute == null)
            break;
          styleAttribute.Apply(state);
          ++pos;
        }
      }

      // An invisible state suppresses only this node's primitives; children are still visited
      // because their own attributes may make them visible again.
      bool drawPrimitives = ((this.primitives != null) && state.IsVisible);
      bool drawGraphics = (this.graphics != null);
      if (!drawPrimitives && !drawGraphics)
        return;

      if (this.transform != null)
      {
        trans *= this.transform;
        // The pixel size is carried into the local frame by the inverse, so primitives measure
        // pixels in their own units.
        pixelSize = this.transform.Inverse * pixelSize;
      }
      pos = 0;
      Matrix mapping = this.GetMapping(render, pixelSize, ref pos, trans);
      if (mapping != null)
      {
        trans *= mapping;
        pixelSize = mapping.Inverse * pixelSize;
      }

      // Captured before the identity reset below, so children receive the full accumulated
      // transform and push it themselves.
      Matrix childTrans = trans;
      if (drawPrimitives)
      {
        int depthState = (Gx.Device.SetDepthState(Gx.DepthState(state.EnableDepthBuffer, ColorHelper.IsOpaque(state.FillColor))));

        bool popTrans = false;

        try
        {
          if (!trans.IsIdentity)
          {
            popTrans = true;
            render.PushTransform();
            render.AddTransform(trans);
            // Once pushed onto the renderer, the transform must not be applied a second time by
            // the primitives.
            trans = Matrix.Identity;
          }

          foreach (Primitive primitive in this.primitives)
          {
            if (overlay)
              primitive.RenderOverlay(render, state, pass);
            else
              primitive.Render(render, pixelSize, state, null, pass);
          }
        }
        finally
        {
          Gx.Device.SetDepthState(depthState);
          if (popTrans)
          {
            // Popped in the finally block so a throwing primitive cannot leave the renderer's
            // transform stack unbalanced.
            render.PopTransform();
          }
        }
      }

      if (drawGraphics)
      {
        foreach (Graphic graphic in this.graphics)
        {
          graphic.RenderV1(render, pixelSize, selectionType, state, overlay, childTrans, pixelSpace, flatOn, pass);
        }
      }
    }

    /// <summary>
    /// Advances pos past consecutive StyleFilter entries and returns false at the first one that
    /// rejects the selection type, leaving pos on it; with no filters it returns true and pos is
    /// unchanged.
    /// </summary>
    bool FilterIsSatisfied(SelectionType selectionType, ref int pos)
    {
      if (this.attributes != null)
      {
        while (pos < this.attributes.Length)
        {
          StyleFilter filter = this.attributes[pos] as StyleFilter;
          if (filter != null)
          {
            if (!filter.IsSatisfied(selectionType))
              return false;

            ++pos;
          }
          else break;
        }
      }

      return true;
    }

    /// <summary>
    /// Returns the first hit in tree order, primitives before children, with the point given in the
    /// caller's coordinates; visible and selectable are inherited unless this node's attributes set
    /// them.
    /// </summary>
    internal bool TrySelectV1(ICursorRay cursorRay, bool visible, bool selectable, out Point3D point)
    {
      if (this.IsEmpty)
        return TryGetHelper.Failed(out point);

      int pos = 0;
      this.SkipMapping(ref pos);

      bool? tempVisible, tempSelectable;
      this.GetVisibleAndSelectable(SelectionType.None, pos, out tempVisible, out tempSelectable);
      visible = tempVisible ?? visible;
      selectable = tempSelectable ?? selectable;
      bool selectPrimitives = ((this.primitives != null) && visible && selectable);
      bool selectGraphics = (this.graphics != null);
      if (!selectPrimitives && !selectGraphics)
        return TryGetHelper.Failed(out point);

      if (this.transform != null)
        cursorRay = cursorRay.CreateTransformedCopy(this.transform.Inverse);

      pos = 0;
      Matrix mapping = this.GetMapping(cursorRay, ref pos);
      if (mapping != null)
        cursorRay = cursorRay.CreateTransformedCopy(mapping.Inverse);

      if (!this.TrySelectChildren(selectPrimitives, selectGraphics, visible, selectable, cursorRay, out point))
        return false;

      // The hit point goes back out in the reverse order: mapping first, then node transform.
      if (mapping != null)
        point = (Point3D)(mapping * point);
      if (this.transform != null)
        point = (Point3D)(this.transform * point);
      return true;
    }

    /// <summary>
    /// Stops at the first primitive that reports a hit, and children are consulted only when no
    /// primitive of this node was hit.
    /// </summary>
    bool TrySelectChildren(bool selectPrimitives, bool selectGraphics, bool visible, bool selectable, ICursorRay cursorRay, out Point3D point)
    {
      if (selectPrimitives)
      {
        foreach (Primitive primitive in this.primitives)
        {
          if (primitive.TrySelect(cursorRay, out point))
            return true;
        }
      }

      if (selectGraphics)
      {
        foreach (Graphic graphic in this.graphics)
        {
          if (graphic.TrySelectV1(cursorRay, visible, selectable, out point))
            return true;
        }
      }

      return TryGetHelper.Failed(out point);
    }

    /// <summary>
    /// Reads IsVisible and IsSelectable from the style attributes that follow the filters and stops
    /// once both are found or a non-style attribute is reached; a null output means the node leaves
    /// the inherited value alone.
    /// </summary>
    void GetVisibleAndSelectable(SelectionType selectionType, int pos, out bool? visible, out bool? selectable)
    {
      visible = null;
      selectable = null;
      if ((this.attributes != null) && this.FilterIsSatisfied(selectionType, ref pos))
      {
        while ((pos < this.attributes.Length) && (visible == null || selectable == null) && (this.attributes[pos] is StyleAttribute))
        {
          IsVisible isVisible = this.attributes[pos] as IsVisible;
          if (isVisible != null)
          {
            visible = isVisible.Value;
          }
          else
          {
            IsSelectable isSelectable = this.attributes[pos] as IsSelectable;
            if (isSelectable != null)
              selectable = isSelectable.Value;
          }

          ++pos;
        }
      }
    }

    /// <summary>
    /// Grows box in place; visibility is inherited unless an IsVisible attribute sets it, and
    /// invisible primitives add nothing while children are still visited.
    /// </summary>
    internal void GetBoundingBoxV1(Matrix trans, bool visible, bool pixelSpace, ref Box box)
    {
      if (this.IsEmpty)
        return;

      int pos = 0;
      this.SkipMapping(ref pos);
      bool? tempVisible, tempSelectable;
      this.GetVisibleAndSelectable(SelectionType.None, pos, out tempVisible, out tempSelectable);

      visible = tempVisible ?? visible;

      bool selectPrimitives = ((this.primitives != null) && visible);
      bool selectGraphics = (this.graphics != null);
      if (!selectPrimitives && !selectGraphics)
        return;

      if (this.transform != null)
        trans *= this.transform;

      if (this.attributes != null)
      {
        // A pixel-space node contributes only its transformed origin as a single point, because
        // its real extent depends on the zoom; its children are not visited.
        if (pixelSpace || this.attributes.Any(attr => attr is IsPixelSpace))
        {
          pixelSpace = true;
          if (selectPrimitives)
            box += new Box(trans * Point3D.Origin);
          return;
        }
      }

      if (selectPrimitives)
      {
        box = this.primitives.Aggregate(box, (current, primitive) => { return current + primitive.GetBoundingBox(trans); });
      }

      if (selectGraphics)
      {
        foreach (Graphic graphic in this.graphics)
        {
          graphic.GetBoundingBoxV1(trans, visible, pixelSpace, ref box);
        }
      }
    }


    [Conditional("DEBUG")]
    internal void CheckV2()
    {
      if (this.attributes != null)
      {
      }

      if (this.graphics != null)
      {
        foreach (Graphic graphic in this.graphics)
        {
        }
      }
    }

    /// <summary>
    /// With the incubator option off, every node counts as having something to render; with it on,
    /// at least one primitive must report rendering for the given state.
    /// </summary>
    bool HasRendering(ICollection<Primitive> primitives, RenderState renderState)
    {
      if (!IncubatorOptions.ValdanoCustomObjectRenderingPerformance)
        return true;

      foreach (var p in primitives)
      {
        if (p.HasRendering(renderState))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Unlike V1, the transform is not reset after pushing, children receive the accumulated trans,
    /// and texture data and the draw range flow down the tree.
    /// </summary>
    internal void RenderV2(IGraphics render, double pixelSize, SelectionType selectionType, RenderState state, bool overlay, Matrix trans, GraphicRange range, Texture texture, TextureStyleInternal textureInfo, int pass)
    {
      if (this.IsEmpty)
        return;

      int pos = 0;
      this.SkipMapping(ref pos);

      bool copied = false;

      if (this.attributes != null)
      {
        if (pos < this.attributes.Length)
        {
          // Only a ShowWhen placed directly after the mappings is consulted; when it rejects, the
          // whole subtree is skipped, children included.
          ShowWhen show = this.attributes[pos] as ShowWhen;
          if (show != null)
          {
            if (!show.IsSatisfied(selectionType, state.IsVisible))
            {
              return;
            }

            // A passing ShowWhen forces visibility on for this subtree, and it copies the state
            // first so the caller's state is untouched.
            if (!state.IsVisible)
            {
              state = state.Copy();
              copied = true;
              state.IsVisible = true;
            }
            pos++;
          }
        }

        if (pos < this.attributes.Length)
        {
          // copied prevents a second copy when ShowWhen already made one.
          if (!copied)
            state = state.Copy();

          while (pos < this.attributes.Length)
          {
            StyleAttribute styleAttribute = this.attributes[pos] as StyleAttribute;
            if (styleAttribute == null)
              break;

            styleAttribute.Apply(state);
            pos++;
          }
        }
      }

      bool drawPrimitives = ((this.primitives != null) && state.IsVisible);
      bool drawGraphics = (this.graphics != null);
      if (!drawPrimitives && !drawGraphics)
        return;

      if (this.transform != null)
      {
        trans *= this.transform;
        pixelSize = this.transform.Inverse * pixelSize;
      }

      pos = 0;
      Matrix mapping = this.GetMapping(render, pixelSize, ref pos, trans);
      if (mapping != null)
      {
        trans *= mapping;
        pixelSize = mapping.Inverse * pixelSize;
      }

      // A node with texture bytes replaces the texture passed in by its parent, so descendants use
      // the nearest textured ancestor's texture.
      if (this.texture != null)
      {
        // The true argument is used only for these texture-driven caches; the plain drawing path
        // below passes false.
        if (this.normalCache == null)
          this.normalCache = new SceneGraphCache(this, true);
        else
          this.normalCache.CheckUpdateTexture();

        texture = this.normalCache.texture;
      }

      if (this.textureStyle != null)
      {
        if (this.normalCache == null)
          this.normalCache = new SceneGraphCache(this, true);

        textureInfo = this.normalCache.textureInfo;
      }

      if (drawPrimitives && HasRendering(this.primitives, state)) // for a custom object, we only render if we care
      {
        bool checkChanges = true;
        SceneGraphCache cache = null;

        // Only a normal non-overlay pass is cached; overlay and selection passes emit primitives
        // straight to the renderer on every call with a null cache.
        if (drawPrimitives && !overlay)
        {
          if (selectionType == SelectionType.None)
          {
            if (this.normalCache == null)
              this.normalCache = new SceneGraphCache(this, false);
            else if (!this.normalCache.NeedUpdate)
              checkChanges = false;

            cache = this.normalCache;
          }
        }

        bool popTrans = false;

        try
        {
          if (!trans.IsIdentity)
          {
            popTrans = true;
            render.PushTransform();
            render.AddTransform(trans);
          }

          if (checkChanges)
          {
            // Start and Finish bracket the primitive calls so that the primitives can record into
            // the cache between them.
            if (cache != null)
              cache.Start();

            foreach (Primitive primitive in this.primitives)
            {
              if (overlay)
                primitive.RenderOverlay(render, state, pass);
              else
                primitive.Render(render, pixelSize, state, cache, pass);
            }

            if (cache != null)
              cache.Finish(render);
          }

          // The cache is drawn with only the range's Start and Count, so a child with its own
          // drawRange draws a sub-span of what it recorded.
          if (cache != null)
            cache.Render(render, state, range.Start, range.Count, texture, textureInfo, pass);
        }
        finally
        {
          if (popTrans)
          {
            render.PopTransform();
          }
        }
      }

      // A cache that still needs an update after the block above, for example because primitives
      // were skipped, is finished here.
      if ((this.normalCache != null) && this.normalCache.NeedUpdate)
        this.normalCache.Finish(render);

      if (drawGraphics)
      {
        foreach (Graphic graphic in this.graphics)
        {
          // A child's non-default drawRange overrides the inherited range for that child and,
          // through the parameter, for its descendants.
          if (graphic.drawRange.IsDefault)
            graphic.RenderV2(render, pixelSize, selectionType, state, overlay, trans, range, texture, textureInfo, pass);
          else
            graphic.RenderV2(render, pixelSize, selectionType, state, overlay, trans, graphic.drawRange, texture, textureInfo, pass);
        }
      }
    }

    /// <summary>
    /// Unlike V1, visibility is ignored except through ShowWhen, which is tested as though the node
    /// were visible, and the nearest hit along the ray is returned instead of the first.
    /// </summary>
    internal bool TrySelectV2(ICursorRay cursorRay, bool selectable, out Point3D point)
    {
      if (this.IsEmpty)
        return TryGetHelper.Failed(out point);

      int pos = 0;
      this.SkipMapping(ref pos);

      if (this.attributes != null)
      {
        if (pos < this.attributes.Length)
        {
          ShowWhen show = this.attributes[pos] as ShowWhen;
          if (show != null)
          {
            if (!show.IsSatisfied(SelectionType.None, true))
              return TryGetHelper.Failed(out point);

            pos++;
          }
        }
      }

      // Inherits the caller's selectable flag unless a leading style attribute sets it.
      bool? tempSelectable = this.IsSelectable(pos);
      selectable = tempSelectable ?? selectable;

      bool selectPrimitives = ((this.primitives != null) && selectable);
      bool selectGraphics = (this.graphics != null);
      if (!selectPrimitives && !selectGraphics)
        return TryGetHelper.Failed(out point);

      if (this.transform != null)
        cursorRay = cursorRay.CreateTransformedCopy(this.transform.Inverse);

      pos = 0;
      Matrix mapping = this.GetMapping(cursorRay, ref pos);
      if (mapping != null)
        cursorRay = cursorRay.CreateTransformedCopy(mapping.Inverse);

      if (!this.TrySelectChildren(selectPrimitives, selectGraphics, selectable, cursorRay, out point))
        return false;

      if (mapping != null)
        point = (Point3D)(mapping * point);
      if (this.transform != null)
        point = (Point3D)(this.transform * point);
      return true;
    }

    /// <summary>
    /// Ranks hits by their parameter when projected onto the ray; for example, hits at parameters
    /// 5.0 and 2.0 keep the point at 2.0, and when two values compare equal under the accuracy
    /// tolerance the earlier hit is kept.
    /// </summary>
    bool TrySelectChildren(bool selectPrimitives, bool selectGraphics, bool selectable, ICursorRay cursorRay, out Point3D point)
    {
      IHasCurve c = cursorRay.Ray;
      if (selectPrimitives)
      {
        Point3D closestP = Point3D.Origin;
        double? closestD = null;

        foreach (Primitive primitive in this.primitives)
        {
          if (!primitive.TrySelect(cursorRay, out point))
            continue;

          double d = c.ProjectPoint(point).Param;
          if (!closestD.HasValue || Accuracy.CompareLength(d, closestD.Value) < 0)
          {
            closestP = point;
            closestD = d;
          }
        }

        // When any primitive is hit, child graphics are not searched, even if one of them lies
        // closer along the ray.
        if (closestD.HasValue)
        {
          point = closestP;
          return true;
        }
      }

      if (selectGraphics)
      {
        Point3D closestP = Point3D.Origin;
        double? closestD = null;

        foreach (Graphic graphic in this.graphics)
        {
          if (!graphic.TrySelectV2(cursorRay, selectable, out point))
            continue;

          double d = c.ProjectPoint(point).Param;
          if (!closestD.HasValue || Accuracy.CompareLength(d, closestD.Value) < 0)
          {
            closestP = point;
            closestD = d;
          }
        }

        if (closestD.HasValue)
        {
          point = closestP;
          return true;
        }
      }

      return TryGetHelper.Failed(out point);
    }

    /// <summary>
    /// Returns the value of the first IsSelectable among the consecutive style attributes starting
    /// at pos, or null when none precedes a non-style attribute or the end.
    /// </summary>
    bool? IsSelectable(int pos)
    {
      if (this.attributes != null)
      {
        while (pos < this.attributes.Length)
        {
          if (!(this.attributes[pos] is StyleAttribute))
            break;

          IsSelectable isSelectable = this.attributes[pos] as IsSelectable;
          if (isSelectable != null)
            return isSelectable.Value;

          pos++;
        }
      }

      return null;
    }

    /// <summary>
    /// Three-valued result: true if the node counts as selected by the pick box, false if it does
    /// not, and null when it has nothing to judge (empty, hidden by ShowWhen, or no selectable
    /// content).
    /// </summary>
    internal bool? TryPickBoxSelectV2(IPickBoxEngine pickBoxEngine, double pixelSize, bool selectable, Matrix overallTransform)
    {
      if (this.IsEmpty)
        return null;

      int pos = 0;
      this.SkipMapping(ref pos);

      if (this.attributes != null)
      {
        if (pos < this.attributes.Length)
        {
          ShowWhen show = this.attributes[pos] as ShowWhen;
          if (show != null)
          {
            if (!show.IsSatisfied(SelectionType.None, true))
              return null;

            pos++;
          }
        }
      }

      bool? tempSelectable = this.IsSelectable(pos);
      selectable = tempSelectable ?? selectable;

      bool selectPrimitives = ((this.primitives != null) && selectable);
      bool selectGraphics = (this.graphics != null);
      if (!selectPrimitives && !selectGraphics)
        return null;

      if (this.transform != null)
        overallTransform *= this.transform;

      pos = 0;
      Matrix mapping = this.GetMapping(pickBoxEngine.Graphics, pixelSize, ref pos, overallTransform);

      if (mapping != null)
        overallTransform *= mapping;

      // The node transform is composed onto the overall transform before the mapping, as in
      // rendering, so children see their own placement inside the parent's.
      return this.TryPickBoxSelectChildren(pixelSize, selectPrimitives, selectGraphics, selectable, pickBoxEngine, overallTransform);
    }

    /// <summary>
    /// When this node has selectable primitives, child graphics are never consulted.
    /// </summary>
    bool? TryPickBoxSelectChildren(double pixelSize, bool selectPrimitives, bool selectGraphics, bool selectable, IPickBoxEngine pickBoxEngine, Matrix overallTransform)
    {
      if (selectPrimitives)
      {
        // In partial mode a single primitive reporting true selects the node, and an unknown
        // result counts as false, so this branch never returns null.
        if (pickBoxEngine.Partial)
        {
          return this.primitives.Any(primitive =>
          {
            return primitive.TryPickBoxSelect(pickBoxEngine, overallTransform).GetValueOrDefault();
          });
        }

        // In full mode every primitive that gives an answer must answer true: one false returns
        // false at once, and when no primitive answers the result is null.
        bool result = false;
        bool didSomething = false;

        foreach (Primitive primitive in this.primitives)
        {
          bool? tempResult = primitive.TryPickBoxSelect(pickBoxEngine, overallTransform);
          if (!tempResult.HasValue)
            continue;

          didSomething = true;
          if (!tempResult.Value)
            return false;

          result = true;
        }

        if (!didSomething)
          return null;

        return result;
      }

      if (selectGraphics)
      {
        if (pickBoxEngine.Partial)
        {
          return this.graphics.Any(graphic =>
          {
            return graphic.TryPickBoxSelectV2(pickBoxEngine, pixelSize, selectable, overallTransform).GetValueOrDefault();
          });
        }

        // Starts as null, so a subtree where no child answers stays undecided for the parent
        // instead of counting as a rejection.
        bool? result = null;

        foreach (Graphic graphic in this.graphics)
        {
          bool? tempResult = graphic.TryPickBoxSelectV2(pickBoxEngine, pixelSize, selectable, overallTransform);
          if (!tempResult.HasValue)
            continue;

          if (!tempResult.Value)
            return false;

          result = true;
        }

        return result;
      }

      return null;
    }

    /// <summary>
    /// Returns a new box rather than growing one, ignores IsVisible, and treats the node as pixel
    /// space if any attribute, not only a leading one, is IsPixelSpace.
    /// </summary>
    internal Box GetBoundingBoxV2(Matrix trans, bool pixelSpace)
    {
      if (this.IsEmpty)
        return Box.Empty;

      int pos = 0;
      this.SkipMapping(ref pos);

      if (this.attributes != null)
      {
        if (pos < this.attributes.Length)
        {
          ShowWhen show = this.attributes[pos] as ShowWhen;
          if (show != null)
          {
            if (!show.IsSatisfied(SelectionType.None, true))
              return Box.Empty;

            pos++;
          }
        }

        if (this.attributes.Any(attr => attr is IsPixelSpace))
          pixelSpace = true;
      }

      if (this.transform != null)
        trans *= this.transform;

      Box result = Box.Empty;

      if (this.primitives != null)
      {
        // A pixel-space node with primitives returns only its transformed origin and skips its
        // children; without primitives, its children are measured in pixel-space mode.
        if (pixelSpace)
          return new Box(trans * Point3D.Origin); // no need to add primitives

        result = this.primitives.Aggregate(result, (current, primitive) => current + primitive.GetBoundingBox(trans));
      }

      if (this.graphics != null)
      {
        result = this.graphics.Aggregate(result, (current, graphic) => current + graphic.GetBoundingBoxV2(trans, pixelSpace));
      }

      return result;
    }

    private Graphic()
    {
    }

    public GraphicRange GraphicRange
    {
      get { return this.drawRange; }
      set { this.drawRange = value; }
    }

    public Graphic(GraphicStyle style, params Primitive[] primitives)
      : this(style, (ICollection<Primitive>)primitives, null)
    {
    }

    public Graphic(GraphicStyle style, ICollection<Primitive> primitives)
      : this(style, primitives, null)
    {
    }

    public Graphic(GraphicStyle style, ICollection<Primitive> primitives, params Graphic[] graphics)
      : this(style, primitives, graphics, null, MeshEdgeDisplay.None, null, null)
    {
    }

    /// <summary>
    /// Normalizes its inputs so that empty collections, null entries, an identity transform and a
    /// style without attributes all end up as null fields, which the walks rely on.
    /// </summary>
    public Graphic(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform = null, MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None, MemoryStream texture = null, TextureStyle textureStyle = null)
    {
      if (style != null)
      {
        ICollection<GraphicAttribute> attrbutes = style.GraphicAttributes;
        if (attrbutes.Count > 0)
          this.attributes = CollectionHelper.ToArray(attrbutes);
      }

      if ((primitives != null) && (primitives.Count > 0))
      {
        // Null entries are dropped before counting, so a collection holding only nulls leaves
        // primitives null.
        Primitive[] primitiveArray = primitives.Where(IsNotNull).ToArray();
        int count = primitiveArray.Length;
        if (count > 0)
        {
          LinePrimitive edges;
          switch (edgeDisplay)
          {
          case MeshEdgeDisplay.MeshJunctions:
            edges = GetBoundaryEdges(primitiveArray.OfType<MeshPrimitive>(), false, false);
            break;
          case MeshEdgeDisplay.MeshJunctionsUnlessSmooth:
            edges = GetBoundaryEdges(primitiveArray.OfType<MeshPrimitive>(), false, true);
            break;
          case MeshEdgeDisplay.ExteriorBoundary:
            edges = GetBoundaryEdges(primitiveArray.OfType<MeshPrimitive>(), true, false);
            break;
          case MeshEdgeDisplay.Polygons:
            edges = GetPolygonEdges(primitiveArray.OfType<MeshPrimitive>());
            break;
          default:
            edges = null;
            break;
          }

          if (edges == null)
          {
            this.primitives = primitiveArray;
          }
          else
          {
            // The generated edge line is appended after the supplied primitives, giving count + 1
            // entries.
            Primitive[] edgesAndMesh = new Primitive[count + 1];
            primitiveArray.CopyTo(edgesAndMesh, 0);
            edgesAndMesh[count] = edges;
            this.primitives = edgesAndMesh;
          }
        }
      }

      if ((graphics != null) && (graphics.Count > 0))
      {
        Graphic[] graphicArray = graphics.Where(IsNotNull).ToArray();
        if (graphicArray.Length > 0)
        {
          this.graphics = graphicArray;
        }
      }

      if ((transform != null) && !transform.IsIdentity)
      {
        this.transform = transform;
      }

      if (texture != null)
      {
        // The stream's contents are copied into an array, so later changes to the stream do not
        // reach this graphic.
        this.texture = texture.ToArray();
      }

      this.textureStyle = textureStyle;
    }

    static bool IsNotNull(object obj)
    {
      return (obj != null);
    }

    /// <summary>
    /// Collects boundary edges across meshes and keeps one copy of each matching edge. When a match
    /// is found, it is removed if skipJunctions is set, or if skipSmoothJunctions is set and the
    /// two edges match smoothly; otherwise the first copy stays. An edge shared by two meshes
    /// therefore vanishes for ExteriorBoundary but appears once for MeshJunctions.
    /// </summary>
    static LinePrimitive GetBoundaryEdges(IEnumerable<MeshPrimitive> meshes, bool skipJunctions, bool skipSmoothJunctions)
    {
      MeshEdgeTable edges = new MeshEdgeTable(200, true);
      foreach (MeshPrimitive mesh in meshes)
      {
        ICollection<MeshEdge> boundaryEdges;
        ICollection<LineSegment> polygonEdges;
        mesh.ClassifyEdges(out boundaryEdges, out polygonEdges);
        foreach (MeshEdge edge in boundaryEdges)
        {
          MeshEdge existingEdge = edges.GetMatchingEdge(edge);
          if (existingEdge == null)
          {
            // no match
            edges.AddEdge(edge);
          }
          else if (skipJunctions || (skipSmoothJunctions && existingEdge.IsSmoothMatch(edge)))
          {
            edges.RemoveEdge(existingEdge);
          }
        }
      }
      return new LinePrimitive(edges.MeshEdges.Select(edge => edge.Segment).ToList());
    }

    /// <summary>
    /// Boundary edges are deduplicated across meshes, but interior polygon edges are all kept, and
    /// the boundary segments come after them in the line.
    /// </summary>
    static LinePrimitive GetPolygonEdges(IEnumerable<MeshPrimitive> meshes)
    {
      MeshEdgeTable boundaryEdges = new MeshEdgeTable(200, true);
      List<LineSegment> polygonEdges = new List<LineSegment>();
      foreach (MeshPrimitive mesh in meshes)
      {
        ICollection<MeshEdge> boundaries;
        ICollection<LineSegment> polygons;
        mesh.ClassifyEdges(out boundaries, out polygons);
        foreach (MeshEdge edge in boundaries)
        {
          if (boundaryEdges.GetMatchingEdge(edge) == null)
            boundaryEdges.AddEdge(edge);
        }
        polygonEdges.AddRange(polygons);
      }

      polygonEdges.AddRange(boundaryEdges.MeshEdges.Select(edge => edge.Segment));
      return new LinePrimitive(polygonEdges);
    }

    public GraphicStyle Style
    {
      // Builds a new style from the attributes on each call, so changing the returned style has no
      // effect on this graphic.
      get
      {
        GraphicStyle style = new GraphicStyle();
        if (this.attributes != null)
        {
          foreach (GraphicAttribute attribute in this.attributes)
            attribute.Write(style);
        }
        return style;
      }
    }

    public ICollection<Primitive> Primitives
    {
      get { return this.primitives ?? EmptyCollection<Primitive>.Default; }
    }

    public ICollection<Graphic> Graphics
    {
      get { return this.graphics ?? EmptyCollection<Graphic>.Default; }
    }

    public Matrix Transform
    {
      // A stored null is reported as identity.
      get { return this.transform ?? Matrix.Identity; }
      set { this.transform = value; }
    }

    public byte[] Texture
    {
      get { return this.texture; }
    }

    public TextureStyle TextureStyle
    {
      get { return this.textureStyle; }
    }

    public bool IsEmpty
    {
      get { return ((this.primitives == null) && (this.graphics == null)); }
    }

    /// <summary>
    /// Leaves pos on the first non-mapping attribute, or at the array length when every attribute
    /// is a mapping.
    /// </summary>
    void SkipMapping(ref int pos)
    {
      if (this.attributes != null)
      {
        while (pos < this.attributes.Length)
        {
          if (!(this.attributes[pos] is MappingAttribute))
            break;

          ++pos;
        }
      }
    }

    /// <summary>
    /// Consumes the consecutive mapping attributes from pos and prepends each new transform to the
    /// product; for attributes M1 then M2 the result is M2 * M1. It returns null when there are
    /// none.
    /// </summary>
    Matrix GetMapping(IGraphics render, double pixelSize, ref int pos, Matrix trans)
    {
      Matrix result = null;
      if (this.attributes != null)
      {
        while (pos < this.attributes.Length)
        {
          MappingAttribute mapping = this.attributes[pos] as MappingAttribute;
          if (mapping == null)
            break;
          Matrix trans2 = mapping.GetTransform(render, pixelSize, trans);
          result = (result == null) ? trans2 : trans2 * result;
          ++pos;
        }
      }
      return result;
    }

    /// <summary>
    /// Same accumulation as the render overload, with each transform obtained from the cursor ray
    /// instead of the renderer.
    /// </summary>
    Matrix GetMapping(ICursorRay cursorRay, ref int pos)
    {
      Matrix result = null;
      if (this.attributes != null)
      {
        while (pos < this.attributes.Length)
        {
          MappingAttribute mapping = this.attributes[pos] as MappingAttribute;
          if (mapping == null)
            break;
          Matrix trans = mapping.GetTransform(cursorRay);
          result = (result == null) ? trans : trans * result;
          ++pos;
        }
      }
      return result;
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        if (this.normalCache != null)
        {
          this.normalCache.Dispose();
          this.normalCache = null;
        }
      }
      finally
      {
        // Runs in finally so that base disposal still happens if disposing the cache throws.
        base.Dispose(disposing);
      }
    }
  }
}
