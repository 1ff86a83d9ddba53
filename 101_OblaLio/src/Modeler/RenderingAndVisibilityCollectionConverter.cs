using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// Shows a wire rendering as polyline and curve pairs with their visibility: from the extended
  /// renderings when there are any, else from the plain pairs, which count as visible.
  /// </summary>
  public class RenderingAndVisibilityCollectionConverter : OblaLio.Collections.ReadOnlyCollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>>
  {
    IWireRendering wireRendering;

    public RenderingAndVisibilityCollectionConverter(IWireRendering wireRendering)
    {
      this.wireRendering = wireRendering;
    }

    public override IEnumerator<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> GetEnumerator()
    {
      if (wireRendering.ExtendedWireRenderings != null)
      {
        foreach (ExtendedWireRendering item in wireRendering.ExtendedWireRenderings)
        {
          yield return new KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>(
            new KeyValuePair<Point3D[], ITrimmedCurve>(item.Polyline, item.Segment), item.Visibility);
        }
        yield break;
      }

      ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> wire = wireRendering.WireRendering;
      if (wire != null)
      {
        foreach (KeyValuePair<Point3D[], ITrimmedCurve> item in wire)
        {
          yield return new KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>(item, Visibility.Visible);
        }
      }
    }

    public override int Count
    {
      get { return this.wireRendering.WireRenderingCount; }
    }
  }
}
