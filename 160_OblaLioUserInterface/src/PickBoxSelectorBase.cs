/*
 * Supplies the pick box with the selectors it queries, choosing between two hard-coded sets
 * depending on whether the interaction context is a drawing sheet context. The constructor only
 * forwards its arguments to PickBox. GetSelectors and LegacyGetSelectors each build a new list on
 * every call, so the flags they check are read afresh each time and no selector instance is shared
 * between calls.
 */
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Pick box selector base implementation.
  /// </summary>
  public abstract class PickBoxSelectorBase : PickBox
  {
    /// <summary>
    /// Initializes a new instance of PickBoxSelectorBase.
    /// </summary>
    protected PickBoxSelectorBase(
      IInteractionWindow window,
      IInteractionContext context,
      IPlane plane,
      GraphicsScene view,
      PickboxFaceSelectionMethod faceSelectionMethod,
      PickboxSelectionMergeType mergeType)
      : base(window, context, plane, view, faceSelectionMethod, mergeType)
    {
    }

    /// <summary>
    /// Both branches add mostly the same selectors in a different order. On a drawing sheet, the
    /// annotation, sketch, pen stroke and mesh selectors come before the face and edge selectors.
    /// Elsewhere, face, edge, beam and bolt come first, and annotation comes after mesh.
    /// </summary>
    protected override ICollection<IPickBoxSelector> GetSelectors(IInteractionContext context)
    {
      List<IPickBoxSelector> selectorList = new List<IPickBoxSelector>();
      if (context is IDrawingSheetContext)
      {
        selectorList.Add((IPickBoxSelector) new CustomObjectSelector());
        selectorList.Add((IPickBoxSelector) new ImplicitCustomObjectSelector());
        // PhysicsContactPairSelector is added only while ApplicationHelper.Instance.IsDisco is
        // true. The same check appears in the other branch.
        if (ApplicationHelper.Instance.IsDisco)
          selectorList.Add((IPickBoxSelector)new PhysicsContactPairSelector());
        selectorList.Add((IPickBoxSelector) new FaceControlPointSelector());
        selectorList.Add((IPickBoxSelector) new AnnotationSelector());
        selectorList.Add((IPickBoxSelector) new SketchSelector());
        selectorList.Add((IPickBoxSelector) new PenStrokeSelector());
        selectorList.Add((IPickBoxSelector) new MeshSelector());
        selectorList.Add((IPickBoxSelector) new FaceSelector());
        selectorList.Add((IPickBoxSelector) new EdgeSelector());
        selectorList.Add((IPickBoxSelector) new BeamSelector());
        selectorList.Add((IPickBoxSelector) new BoltSelector());
        selectorList.Add((IPickBoxSelector) new PlaneSelector());
        selectorList.Add((IPickBoxSelector) new AxisSelector());
        // VertexSelector is included only when LegacyBehavior.IsCurrent(1.327) returns true. Both
        // branches use this identical check, so both branches gain or lose it together.
        if (LegacyBehavior.IsCurrent(1.327))
          selectorList.Add((IPickBoxSelector) new VertexSelector());
        selectorList.Add((IPickBoxSelector) new PointSelector());
        selectorList.Add((IPickBoxSelector) new CurveControlPointSelector());
        selectorList.Add((IPickBoxSelector) new RefImageSelector());
      }
      else
      {
        selectorList.Add((IPickBoxSelector) new CustomObjectSelector());
        selectorList.Add((IPickBoxSelector) new ImplicitCustomObjectSelector());
        if (ApplicationHelper.Instance.IsDisco)
          selectorList.Add((IPickBoxSelector) new PhysicsContactPairSelector());
        // BlockingSelector appears only in this non-sheet branch, and only while the incubator
        // option is on. A drawing sheet context never receives it, whatever the option says.
        if (IncubatorOptions.MelmedexMeshingIntegration)
          selectorList.Add((IPickBoxSelector) new BlockingSelector());
        selectorList.Add((IPickBoxSelector) new FaceControlPointSelector());
        selectorList.Add((IPickBoxSelector) new FaceSelector());
        selectorList.Add((IPickBoxSelector) new EdgeSelector());
        selectorList.Add((IPickBoxSelector) new BeamSelector());
        selectorList.Add((IPickBoxSelector)new BoltSelector());
        selectorList.Add((IPickBoxSelector) new SketchSelector());
        selectorList.Add((IPickBoxSelector) new PenStrokeSelector());
        selectorList.Add((IPickBoxSelector) new MeshSelector());
        selectorList.Add((IPickBoxSelector) new AnnotationSelector());
        selectorList.Add((IPickBoxSelector) new PlaneSelector());
        selectorList.Add((IPickBoxSelector) new AxisSelector());
        if (LegacyBehavior.IsCurrent(1.327))
          selectorList.Add((IPickBoxSelector) new VertexSelector());
        selectorList.Add((IPickBoxSelector) new PointSelector());
        selectorList.Add((IPickBoxSelector) new CurveControlPointSelector());
        selectorList.Add((IPickBoxSelector) new RefImageSelector());
      }
      return (ICollection<IPickBoxSelector>) selectorList;
    }

    /// <summary>
    /// Builds a shorter set of six entries per branch, with no custom object, mesh, beam, bolt or
    /// control point selectors. Sketch and annotation selection are combined into one
    /// CompoundPickBoxSelector, which concatenates the sketch results and then the annotation
    /// results for each Select2D or Select3D call.
    /// </summary>
    protected override ICollection<IPickBoxSelector> LegacyGetSelectors(IInteractionContext context)
    {
      List<IPickBoxSelector> selectorList = new List<IPickBoxSelector>();
      if (context is IDrawingSheetContext)
      {
        // On a drawing sheet, the combined sketch and annotation entry is placed first, ahead of
        // faces.
        selectorList.Add((IPickBoxSelector) new CompoundPickBoxSelector(new IPickBoxSelector[2]
        {
          (IPickBoxSelector) new SketchSelector(),
          (IPickBoxSelector) new AnnotationSelector()
        }));
        selectorList.Add((IPickBoxSelector) new FaceSelector());
        selectorList.Add((IPickBoxSelector) new EdgeSelector());
        selectorList.Add((IPickBoxSelector) new PlaneSelector());
        selectorList.Add((IPickBoxSelector) new AxisSelector());
        selectorList.Add((IPickBoxSelector) new PointSelector());
      }
      else
      {
        selectorList.Add((IPickBoxSelector) new FaceSelector());
        selectorList.Add((IPickBoxSelector) new EdgeSelector());
        // Outside a drawing sheet, the same combined entry follows the face and edge selectors
        // instead.
        selectorList.Add((IPickBoxSelector) new CompoundPickBoxSelector(new IPickBoxSelector[2]
        {
          (IPickBoxSelector) new SketchSelector(),
          (IPickBoxSelector) new AnnotationSelector()
        }));
        selectorList.Add((IPickBoxSelector) new PlaneSelector());
        selectorList.Add((IPickBoxSelector) new AxisSelector());
        selectorList.Add((IPickBoxSelector) new PointSelector());
      }
      // The returned collection is the List itself, so the caller receives a mutable list.
      return (ICollection<IPickBoxSelector>) selectorList;
    }
  }
}
