/*
 * Declares the feature control frame tool's modes and its step order. Normal shares value 0 with
 * CreateNewFeatureControlFrameAndSymbol, so the two compare equal and a switch cannot list both as
 * separate cases. ToString of that value returns one of the two names.
 */
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Numeric;
using OblaLio.Ribbon.V23;
using OblaLio.Ribbon;

namespace OblaLio.UserInterface
{
    public enum FeatureControlFrameToolMode
    {
        CreateNewFeatureControlFrameAndSymbol,
        CreateNewFeatureControlFrameSymbolOnly,
        ShowSizeDimensionOnly,
        // The interaction handler's spelling of the tool's usual mode, the frame with its symbol.
        Normal = CreateNewFeatureControlFrameAndSymbol
    }

    /// <summary>
    /// This enum is internal by default. Its steps are valued 0 to 7, from SelectFeature to
    /// PlaceSymbol.
    /// </summary>
    enum FeatureControlFrameToolStep
    {
        SelectFeature,
        SelectPrimaryReference,
        SelectSecondaryReference,
        SelectTertiaryReference,
        SelectPatternMember,
        SelectLeaderPosition,
        PlaceAnnotationPlane,
        PlaceSymbol,
    }
}
