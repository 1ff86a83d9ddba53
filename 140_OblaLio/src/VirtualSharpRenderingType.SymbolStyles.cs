using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// None is last at 4, not 0, so an unset value renders Plus.
    /// </summary>
    public enum VirtualSharpRenderingType
    { 
        Plus,
        Star,
        Witness,
        Dot,
        None,
        X = Plus,           // drawn as the plus: one line along each plane axis
        Rotated2D = Star,   // drawn as the six-armed star
        NoExtensionLine = Dot, // drawn as a filled circle
        // Side-parameter lines only; Cross adds them to the plus.
        Rotated2DWithSideParams = 5,
        CrossWithSideParams = 6,
        Cross = 7,
        // The styles that render extension lines.
        SpaceLine = 8,
        FixFlushLine = 9,
        FixPoints = 10,
        WitnessLine = Witness,
        // The options page's display choices: as the desktop is configured, always shown, never shown (None).
        DesktopConfiguration = 11,
        AlwaysOn = 12,
        AlwaysOff = None
    };
}
