/*
 * Exposes the read-only layout of a feature control frame symbol. It provides the nested line
 * sets, bounding box, width and height. It also provides handles for the characteristic symbol,
 * tolerance value, datum features, tolerance zone frameworks and text.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;
  using OblaLio.Geometry;

  public interface IFeatureControlFrameSymbolPresentation
  {
    IFeatureControlFrameSymbol FeatureControlFrameSymbol { get; }
    
    ICollection<ICollection<Point3D[]>> LinesCollection { get; }

    /// <summary>
    /// Despite its verb-like name, this is a property that takes no arguments.
    /// </summary>
    Box GetBoundingBox { get; }

    double Width { get; }

    double Height { get; }

    IGeometricCharacteristicSymbolHandle GeometricCharacteristicSymbolHandle { get; }

    IToleranceValueHandle ToleranceValueHandle { get; }

    IEnumerable<IDatumFeatureWithModifierHandle> DatumFeatureWithModifierHandles { get; }

    IEnumerable<IFeatureRelatingToleranceZoneFrameworkHandle> FeatureRelatingToleranceZoneFrameworkHandles { get; }

    IFeatureControlFrameSymbolTextHandle Text { get; }
  }
}
