/*
 * Defines the two read-only, serializable value types that ConnectionTable.GetConnections returns.
 * A connection pairs two curve points with a tangency flag, and each point records its curve,
 * location and kind.
 */
using Point = OblaLio.Api.V19.Geometry.Point;

namespace OblaLio.Api.V19 {
  /// <summary>
  /// A default instance holds two default points and has IsTangent set to false.
  /// </summary>
  [System.Serializable()]
  public struct WireCurveConnection {
    readonly OblaLio.Api.V19.WireCurvePoint firstPoint;

    readonly OblaLio.Api.V19.WireCurvePoint secondPoint;

    readonly bool tangent;

    public WireCurveConnection(WireCurvePoint firstPoint, WireCurvePoint secondPoint, bool tangent) {
      this.firstPoint = firstPoint;
      this.secondPoint = secondPoint;
      this.tangent = tangent;
    }

    public WireCurvePoint FirstPoint { get { return this.firstPoint; } }

    public WireCurvePoint SecondPoint { get { return this.secondPoint; } }

    public bool IsTangent { get { return this.tangent; } }
  }

  /// <summary>
  /// The point type records whether the location is a start, end, midpoint, center or none, as
  /// ConnectionTable classifies it.
  /// </summary>
  [System.Serializable()]
  public struct WireCurvePoint {
    readonly IWireCurve wireCurve;

    readonly OblaLio.Api.V19.Geometry.Point point;

    readonly OblaLio.Api.V19.PointType pointType;

    public WireCurvePoint(IWireCurve wireCurve, Point point, PointType pointType) {
      this.wireCurve = wireCurve;
      this.point = point;
      this.pointType = pointType;
    }

    public IWireCurve WireCurve { get { return this.wireCurve; } }

    public Point Point { get { return this.point; } }

    public PointType PointType { get { return this.pointType; } }
  }
}
