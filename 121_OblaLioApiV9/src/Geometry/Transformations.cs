using System;

namespace OblaLio.Api.V9.Geometry
{
  /// <summary>
  /// The translations and rotations a custom object allows, as bit flags that may be combined
  /// (the values of the other API versions).
  /// </summary>
  [Flags]
  public enum Transformations
  {
    TranslateX = 1,
    TranslateY = 2,
    TranslateZ = 4,
    RotateX = 8,
    RotateY = 16,
    RotateZ = 32
  }
}
