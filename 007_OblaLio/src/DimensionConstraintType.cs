namespace OblaLio
{
  /// <summary>
  /// The kind of value a dimension measures or constrains.
  /// </summary>
  public enum DimensionConstraintType
  {
    None,
    Unknown,
    NoDimension,
    Distance,
    Length,
    Horizontal,
    Vertical,
    HorizontalDistance,
    VerticalDistance,
    Width,
    Height,
    Angle,
    Angular,
    AngularOpposite,
    AngularX,
    AngularY,
    ArcLength,
    Diameter,
    Diametral,
    Radius,
    Radial,
    ThreeDimRadius,
    XCoordinate,
    YCoordinate,
    Perpendicular,
    Circle,
    ResizableSketchCircle,
    Ellipse,
    Obround,
    MinMaxDistance,
    AngularMinMaxDimension,
    AlignedDimension = Distance,
    HorzDimension = HorizontalDistance,
    VertDimension = VerticalDistance,
  }
}
