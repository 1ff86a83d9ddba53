namespace OblaLio
{
  using System;

  /// <summary>
  /// Options for calculating a dimension's geometry: how arc lengths and chamfers are drawn.
  /// </summary>
  [Flags]
  public enum DimensionCalculationFlags
  {
    None = 0,
    /// <summary>Arc length drawn with a linear dimension line; takes priority over ArcLengthRadial.</summary>
    ArcLengthLinear = 1,
    /// <summary>Arc length drawn with an arc-shaped dimension line.</summary>
    ArcLengthRadial = 2,
    /// <summary>Chamfer dimensioned linearly.</summary>
    ChamferLinear = 4,
    /// <summary>Chamfer dimensioned normally (by angle).</summary>
    ChamferNormal = 8,
    /// <summary>The chamfer's sides are flipped.</summary>
    ChamferFlip = 16,
    /// <summary>A horizontal arc-length dimension is allowed.</summary>
    HorizontalArcSupported = 32,
  }
}
