using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23 {
  /// <summary>
  /// A point of a wire curve, with the kind of point it is (end, middle...).
  /// </summary>
  [System.Serializable()]
  public struct WireCurvePoint {
    readonly IWireCurve wireCurve;

    readonly OblaLio.Api.V23.Geometry.Point point;

    readonly OblaLio.Api.V23.PointType pointType;

    public WireCurvePoint(IWireCurve wireCurve, Point point, PointType pointType) {
      this.wireCurve = wireCurve;
      this.point = point;
      this.pointType = pointType;
    }
  }
}
