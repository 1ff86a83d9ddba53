using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Marked immutable and not extensible for XML, so stored values depend on these numbers and
    /// must not change.
    /// </summary>
    [XmlImmutableNotExtensibleEnumeration]
    public enum MidSurfaceOffsetType
    {
        // The mid-surface preview's spellings (087 ConnectedMeshHelper, ConnectedMeshHelepr): Midway is the
        // middle (thickened to both sides); Backward and Inward the top, the material lying against the plus
        // direction (the thickness is negated); Outward the bottom, the material on the plus side.
        Midway = Middle,
        Backward = Top,
        Inward = Top,
        Outward = Bottom,
        Middle = 0,
        Top = 1,
        Bottom = 2,
        Variable = 3,
        Custom = 4,
        // The mid-surface tool's spelling of the middle (144 CaeMidsurfaceHandler).
        Mid = Middle,
        // The block modeler's spelling of the variable (value per body) offset (091 HexaBlocking, code 'V').
        Value = Variable,
        // The mid-surface script generator's spelling of the middle (as the V23 API reads FaceCenter).
        FaceCenter = Middle,
        // The V16 scripting's spelling for body items that bring offsets of their own: Variable.
        Mixed = Variable,
        // The V17 scripting's spelling of the plain mid-surface (the surface thinned to the middle
        // between face pairs): Middle.
        Thinning = Middle,
    }
}
