/*
 * Presents a wire rendering as a read-only sequence of polyline and trimmed-curve pairs.
 * Enumeration uses the first non-null source, in this order: extended renderings, renderings
 * paired with visibility, then plain renderings. Visibility, topology and interval are dropped
 * from what is yielded.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class RenderingCollectionConverter : OblaLio.Collections.ReadOnlyCollection<KeyValuePair<Point3D[], ITrimmedCurve>>
  {
    IWireRendering wireRendering;

    public RenderingCollectionConverter(IWireRendering wireRendering)
    {
      this.wireRendering = wireRendering;
    }

    /// <summary>
    /// Only one source is ever enumerated. The yield break after each branch stops at the first
    /// non-null collection even when it is empty, so an empty but non-null ExtendedWireRenderings
    /// yields nothing and the other sources are never read.
    /// </summary>
    public override IEnumerator<KeyValuePair<Point3D[], ITrimmedCurve>> GetEnumerator()
    {
      if (wireRendering.ExtendedWireRenderings != null)
      {
        foreach (ExtendedWireRendering item in wireRendering.ExtendedWireRenderings)
        {
          yield return new KeyValuePair<Point3D[], ITrimmedCurve>(item.Polyline,
            item.Segment);
        }
        yield break;
      }

      if (wireRendering.WireRenderingAndVisibility != null)
      {
        foreach (KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>
          item in wireRendering.WireRenderingAndVisibility)
        {
          yield return item.Key;
        }
        yield break;
      }

      ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> wire = wireRendering.WireRendering;
      if (wire != null)
      {
        foreach (KeyValuePair<Point3D[], ITrimmedCurve> item in wire)
        {
          yield return item;
        }
      }

    }

    /// <summary>
    /// Reads WireRenderingCount from the wrapped rendering instead of counting the items yielded by
    /// GetEnumerator.
    /// </summary>
    public override int Count
    {
      get { return this.wireRendering.WireRenderingCount; }
    }
  }
}
