/*
 * Declares a rendering context tied to a plane, a view and detail settings. It exposes the
 * polylines, curves and clipping curves to draw, model and view transforms, clip edge settings and
 * a post-processing layer. Render draws into a scene with a render list, mode and filter that the
 * caller supplies, IsValid reports whether the context is still usable, and GetRendering returns
 * one IRendering for each Visibility. IPostProcessingRenderingContext extends it.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public interface IRenderingContext
  {
    OblaLio.Geometry.IPlane Plane { get; }
    IAbstractView View { get; }
    IDetailSettings DetailSettings { get; }

    IEnumerable<IRenderingPoly> Polylines { get; }
    IEnumerable<IRenderingCurve> Curves { get; }
    ICollection<ITrimmedCurve> PartialClippingCurves { get; }
    ICollection<ITrimmedCurve> BrokenOutClippingCurves { get; }
    Matrix ModelTransform { get; }
    Matrix ViewTransform { get; }
    Box GetBoundingBox( Matrix trans );

    bool HasDetailViewClippedEdgeRendering { get; }

    /// <summary>
    /// The scene, render list, mode and filter are all passed in, so the same context can be
    /// rendered into different scenes and modes.
    /// </summary>
    void Render( GraphicsScene view, RenderList renderList, RenderingMode renderingMode, RenderingFilter filter, bool has3Drotation );
    bool IsValid();
    IRendering GetRendering( Visibility visibility );
    string ClipEdgesSetting { get; }
    System.Drawing.Color ClipEdgesColor { get; }
    ILayer PostProcessingLayer { get; }
  }
}
