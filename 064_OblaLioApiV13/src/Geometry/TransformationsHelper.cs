namespace OblaLio.Api.V13.Geometry
{
  /// <summary>
  /// Methods to convert between the external and internal Transformations types.
  /// </summary>
  internal static class TransformationsHelper
  {
    public static OblaLio.Geometry.Transformations ToInternal(this Transformations transformations)
    {
      // Starts with no bits set and adds only the six translate and rotate flags, so any other
      // external bit is dropped.
      OblaLio.Geometry.Transformations internals = OblaLio.Geometry.Transformations.None;

      // Each flag is tested on its own, so the mapping does not depend on the two enums having the
      // same bit values.
      if ((transformations & Transformations.TranslateX) != 0) internals |= OblaLio.Geometry.Transformations.TranslateX;
      if ((transformations & Transformations.TranslateY) != 0) internals |= OblaLio.Geometry.Transformations.TranslateY;
      if ((transformations & Transformations.TranslateZ) != 0) internals |= OblaLio.Geometry.Transformations.TranslateZ;
      if ((transformations & Transformations.RotateX) != 0) internals |= OblaLio.Geometry.Transformations.RotateX;
      if ((transformations & Transformations.RotateY) != 0) internals |= OblaLio.Geometry.Transformations.RotateY;
      if ((transformations & Transformations.RotateZ) != 0) internals |= OblaLio.Geometry.Transformations.RotateZ;
      return internals;
    }
  }
}
