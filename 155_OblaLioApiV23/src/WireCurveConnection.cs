namespace OblaLio.Api.V23 {
  /// <summary>
  /// A connection between two wire curves at a point of each; tangent when they meet smoothly.
  /// </summary>
  [System.Serializable()]
  public struct WireCurveConnection {
    readonly OblaLio.Api.V23.WireCurvePoint firstPoint;

    readonly OblaLio.Api.V23.WireCurvePoint secondPoint;

    readonly bool tangent;

    public WireCurveConnection(WireCurvePoint firstPoint, WireCurvePoint secondPoint, bool tangent) {
      this.firstPoint = firstPoint;
      this.secondPoint = secondPoint;
      this.tangent = tangent;
    }
  }
}
