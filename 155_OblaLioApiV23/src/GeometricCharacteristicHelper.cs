namespace OblaLio.Api.V23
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
                case GeometricCharacteristicSymbol.STRAIGHTNESS: return GeometricCharacteristic.Straightness;
                case GeometricCharacteristicSymbol.FLATNESS: return GeometricCharacteristic.Flatness;
                case GeometricCharacteristicSymbol.CIRCULARITY: return GeometricCharacteristic.Circularity;
                case GeometricCharacteristicSymbol.CYLINDRICITY: return GeometricCharacteristic.Cylindricity;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE: return GeometricCharacteristic.ProfileOfLine;
                case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE: return GeometricCharacteristic.ProfileOfSurface;
                case GeometricCharacteristicSymbol.ANGULARITY: return GeometricCharacteristic.Angularity;
                case GeometricCharacteristicSymbol.PERPENDICULARITY: return GeometricCharacteristic.Perpendicularity;
                case GeometricCharacteristicSymbol.PARALLELISM: return GeometricCharacteristic.Parallelism;
                case GeometricCharacteristicSymbol.POSITION: return GeometricCharacteristic.Position;
                // Concentricity is reported as Straightness, so the two cannot be told apart
                // through this mapping.
                case GeometricCharacteristicSymbol.CONCENTRICITY: return GeometricCharacteristic.Straightness;
                case GeometricCharacteristicSymbol.SYMMETRY: return GeometricCharacteristic.Symmetry;
                case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT: return GeometricCharacteristic.CircularRunout;
                case GeometricCharacteristicSymbol.TOTAL_RUNOUT: return GeometricCharacteristic.TotalRunout;
                // Unknown symbols are reported as Position.
                default: return GeometricCharacteristic.Position;
            }
        }
    }
}
