using OblaLio.Drawing;

namespace OblaLio.Api.V9
{
  internal static class DrawingViewStyleHelper
  {
    /// <summary>
    /// Several internal modes collapse into one external style, so a round trip through ToInternal
    /// does not always return the original mode; for example, point cloud comes back as wireframe.
    /// </summary>
    public static DrawingViewStyle ToExternal(this RenderingMode mode)
    {
      switch (mode)
      {
        case RenderingMode.Shaded:
        case RenderingMode.ShadedWithFilledCloud:
          return DrawingViewStyle.Shaded;

        case RenderingMode.Wireframe:
        case RenderingMode.WireframeWithFilledCloud:
        case RenderingMode.PointCloud:
          return DrawingViewStyle.WireFrame;

        case RenderingMode.HiddenEdgesDashed:
          return DrawingViewStyle.HiddenEdgesDashed;

          case RenderingMode.HiddenEdgesRemoved:
          return DrawingViewStyle.HiddenEdgesRemoved;

        // Unknown modes fall back to shaded instead of throwing.
        default:
          return DrawingViewStyle.Shaded;
      }
    }

    public static RenderingMode ToInternal(this DrawingViewStyle style)
    {
      switch (style)
      {
        case DrawingViewStyle.Shaded:
          return RenderingMode.Shaded;

        case DrawingViewStyle.WireFrame:
          return RenderingMode.Wireframe;

        case DrawingViewStyle.HiddenEdgesDashed:
          return RenderingMode.HiddenEdgesDashed;

        case DrawingViewStyle.HiddenEdgesRemoved:
          return RenderingMode.HiddenEdgesRemoved;

        default:
          return RenderingMode.Shaded;
      }
    }
  }
}
