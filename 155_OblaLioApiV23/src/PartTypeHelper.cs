namespace OblaLio.Api.V23 {
    /// <summary>
    /// Translates the internal part type to the public one.
    /// </summary>
    internal static class PartTypeHelper {

        public static OblaLio.Api.V23.PartType ToExternal(this OblaLio.PartType type) {
            switch (type) {
                case OblaLio.PartType.BeamProfile:
                    return OblaLio.Api.V23.PartType.BeamProfile;
                case OblaLio.PartType.FlatPattern:
                    return OblaLio.Api.V23.PartType.FlatPattern;
                case OblaLio.PartType.Normal:
                    return OblaLio.Api.V23.PartType.Normal;
                case OblaLio.PartType.SheetMetal:
                    return OblaLio.Api.V23.PartType.SheetMetal;
                case OblaLio.PartType.Bolt:
                    return OblaLio.Api.V23.PartType.Bolt;
                case OblaLio.PartType.Markup:
                    return OblaLio.Api.V23.PartType.Markup;
            }
            // Any internal part type not listed falls back to Normal instead of throwing.
            return OblaLio.Api.V23.PartType.Normal;
        }
    }
}
