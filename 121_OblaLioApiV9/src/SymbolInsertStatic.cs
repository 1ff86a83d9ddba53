/*
 * Creates symbol inserts on drawing sheets or datum planes through one lazily created shared
 * instance. Each public Create checks that neither argument is null and that parent and symbol
 * belong to the same document, then unwraps the parent to a planar evaluation. The private Create
 * maps the 2D location to a world point on that plane, builds a child frame there and wraps a new
 * block instance.
 */
using System;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Internal;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.Api.V9
{
  internal class SymbolInsertStatic : RemoteStatic
  {
    #region static state

    private static SymbolInsertStatic instance;
    public static SymbolInsertStatic Instance
    {
      // The instance is built on first access and reused afterwards.
      get { return instance ?? (instance = SingleCall.Create<SymbolInsertStatic>()); }
    }

    #endregion static state

    #region remote methods

    public SymbolInsert Create(DrawingSheet parent, Symbol symbol, PointUV location)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("symbol", symbol);
      if (parent.Document != symbol.Document)
        throw new ArgumentException("The drawing sheet and symbol do not belong to the same document.");
      return Create((IPlanarEvaluation)DrawingSheet.Unwrap("parent", parent), symbol, location);
    }

    public SymbolInsert Create(DatumPlane parent, Symbol symbol, PointUV location)
    {
      Argument.ObjectIsNotNull("parent", parent);
      Argument.ObjectIsNotNull("symbol", symbol);
      if (parent.Document != symbol.Document)
        throw new ArgumentException("The datum plane and symbol do not belong to the same document.");
      return Create((IPlanarEvaluation)DatumPlane.Unwrap("parent", parent), symbol, location);
    }

    private static SymbolInsert Create(IPlanarEvaluation parent, Symbol symbol, PointUV location)
    {
      // The location is read in the plane's parameter space, and the point evaluated there becomes
      // the frame origin, matching the mapping in SymbolInsertHelper.SetLocation.
      Point3D worldPoint = parent.Plane.Evaluate(PointUV.Unwrap("location", location)).Point;
      IAnnotationOnPlaneFrame frame = AnnotationOnPlaneFrame.CreateChildFrame(parent, worldPoint);
      return SymbolInsert.Wrap(BlockInstance.Create(parent, Symbol.Unwrap("symbol", symbol), (IEvaluatedAnnotationFrame)frame));
    }
    #endregion
  }
}
