using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Maps the public transformation flags onto the internal flag set one bit at a time, so the
    /// numeric values of the two enums never need to match. Flags outside these six are dropped.
    /// </summary>
    internal static class TransformationsHelper
    {
        public static OblaLio.Geometry.Transformations ToInternal(this global::OblaLio.Api.V23.Geometry.Transformations transformations)
        {
            // Starts empty so that an input with no recognised bits maps to None.
            OblaLio.Geometry.Transformations transformations1 = OblaLio.Geometry.Transformations.None;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.TranslateX) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.TranslateX;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.TranslateY) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.TranslateY;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.TranslateZ) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.TranslateZ;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.RotateX) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.RotateX;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.RotateY) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.RotateY;
            if ((transformations & global::OblaLio.Api.V23.Geometry.Transformations.RotateZ) != 0)
                transformations1 |= OblaLio.Geometry.Transformations.RotateZ;
            return transformations1;
        }
    }
}
