namespace OblaLio.Api.V19
{
    /// <summary>
    /// Maps internal geometric characteristic symbols to the public enum. Most names match, but
    /// ProfileOfPlane maps to ProfileOfSurface and Runout maps to CircularRunout.
    /// </summary>
    internal static class GeometricCharacteristicHelper
    {
        public static GeometricCharacteristic ToExternal(this GeometricCharacteristicSymbol symbol)
        {
            switch (symbol)
            {
                case GeometricCharacteristicSymbol.Straightness: return GeometricCharacteristic.Straightness;
                case GeometricCharacteristicSymbol.Flatness: return GeometricCharacteristic.Flatness;
                case GeometricCharacteristicSymbol.Circularity: return GeometricCharacteristic.Circularity;
                case GeometricCharacteristicSymbol.Cylindricity: return GeometricCharacteristic.Cylindricity;
                case GeometricCharacteristicSymbol.ProfileOfLine: return GeometricCharacteristic.ProfileOfLine;
                case GeometricCharacteristicSymbol.ProfileOfPlane: return GeometricCharacteristic.ProfileOfSurface;
                case GeometricCharacteristicSymbol.Angularity: return GeometricCharacteristic.Angularity;
                case GeometricCharacteristicSymbol.Perpendicularity: return GeometricCharacteristic.Perpendicularity;
                case GeometricCharacteristicSymbol.Parallelism: return GeometricCharacteristic.Parallelism;
                case GeometricCharacteristicSymbol.Position: return GeometricCharacteristic.Position;
                // Concentricity is reported as Straightness, so the two cannot be told apart
                // through this mapping.
                case GeometricCharacteristicSymbol.Concentricity: return GeometricCharacteristic.Straightness;
                case GeometricCharacteristicSymbol.Symmetry: return GeometricCharacteristic.Symmetry;
                case GeometricCharacteristicSymbol.Runout: return GeometricCharacteristic.CircularRunout;
                case GeometricCharacteristicSymbol.TotalRunout: return GeometricCharacteristic.TotalRunout;
                // Unknown symbols are reported as Position.
                default: return GeometricCharacteristic.Position;
            }
        }
    }
}
