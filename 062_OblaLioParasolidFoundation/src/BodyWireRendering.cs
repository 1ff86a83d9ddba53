/*
 * Collects wire polylines, each paired with the trimmed curve it approximates and a visibility.
 * The same entries are offered three ways: as the raw nested pairs, as polyline/curve pairs
 * without visibility through RenderingCollectionConverter, and as ExtendedWireRendering values
 * built by the up-converter below.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.ParasolidFoundation
{
  public class BodyWireRendering: IWireRendering
  {
    private LazyList<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> wireRendering;
    public BodyWireRendering() {}

    public void AddWire(Point3D[] poly, ITrimmedCurve curve, Visibility visibility)
    {
      // The outer pair's key is the polyline/curve pair and its value is the visibility; the
      // up-converter unpacks this shape as Key.Key, Key.Value and Value.
      wireRendering.Add(new KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>(new KeyValuePair<Point3D[], ITrimmedCurve>(poly, curve), visibility));
    }
    #region IWireRendering Members
    public ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> WireRenderingAndVisibility
    {
      get
      {
        return wireRendering.List;
      }
    }

    public ICollection<KeyValuePair<Point3D[], ITrimmedCurve>> WireRendering
    {
      get
      {
        // A new converter around this object is built on each read.
        return new RenderingCollectionConverter(this);
      }
    }

    ICollection<ExtendedWireRendering> IWireRendering.ExtendedWireRenderings
    {
      get
      {
        return new ExtendedWireRenderingAndVisibilityUpConverter(wireRendering.List);
      }
    }
    
    public int WireRenderingCount { get { return wireRendering.Count; } }
    #endregion
  }
  
  /// <summary>
  /// This class presents a collection of wire renderings with their visibility
  /// as a collection of ExtendedWireRenderings.
  /// </summary>
  class ExtendedWireRenderingAndVisibilityUpConverter : ReadOnlyCollection<ExtendedWireRendering>
  {
    ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> wireRenderingAndVisibility;

    public ExtendedWireRenderingAndVisibilityUpConverter(ICollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>> wireRenderingAndVisibility)
    {
      // A null source is treated as empty, so Count gives 0 and enumeration yields nothing.
      if (wireRenderingAndVisibility == null)
      {
        this.wireRenderingAndVisibility = EmptyCollection<KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility>>.Default;
      }
      else
      {
        this.wireRenderingAndVisibility = wireRenderingAndVisibility;
      }
    }

    public override int Count
    {
      get
      {
        return wireRenderingAndVisibility.Count;
      }
    }

    #region IEnumerable Members

    public override IEnumerator<ExtendedWireRendering> GetEnumerator()
    {
      // A new ExtendedWireRendering is created per entry on every enumeration, so setting
      // properties on the results does not alter the stored entries.
      foreach (KeyValuePair<KeyValuePair<Point3D[], ITrimmedCurve>, Visibility> keyValuePair in wireRenderingAndVisibility)
      {
        yield return new ExtendedWireRendering {Polyline = keyValuePair.Key.Key, Segment = keyValuePair.Key.Value, Visibility = keyValuePair.Value};
      }
    }
    #endregion
  }
}
