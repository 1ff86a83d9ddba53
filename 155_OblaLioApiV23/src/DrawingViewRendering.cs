/*
 * Serializable containers group a drawing view's rendered curves into body, hatch and clip
 * batches, each split into thick, thin and hidden line sets. The plain batch holds collections of
 * curves, and the color batch maps each curve to its color. Setters are internal, so only this
 * assembly fills them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
  [Serializable]
  public class DrawingViewRendering
  {
    public RenderingBatch Body { get; internal set; }
    public RenderingBatch Hatch { get; internal set; }
    public RenderingBatch Clip { get; internal set; }
  }

  [Serializable]
  public class DrawingViewColorRendering
  {
    public ColorRenderingBatch Body { get; internal set; }
    public ColorRenderingBatch Hatch { get; internal set; }
    public ColorRenderingBatch Clip { get; internal set; }
  }

  [Serializable]
  public struct RenderingBatch
  {
    public ICollection<ITrimmedCurve> Thick { get; internal set; }
    public ICollection<ITrimmedCurve> Thin { get; internal set; }
    public ICollection<ITrimmedCurve> Hidden { get; internal set; }
  }

  [Serializable]
  public struct ColorRenderingBatch
  {
    public IDictionary<ITrimmedCurve, Color> Thick { get; internal set; }
    public IDictionary<ITrimmedCurve, Color> Thin { get; internal set; }
    public IDictionary<ITrimmedCurve, Color> Hidden { get; internal set; }
  }
}
