/*
 * Enumerates the legacy relation categories with fixed integer values, from All at 0 to Pattern at
 * 25.
 */
namespace OblaLio.Inference
{
    /// <summary>
    /// Every member has an explicit value, so reordering the declarations changes no number. All is
    /// 0 and is therefore also default(LegacyRelationCategory).
    /// </summary>
    public enum LegacyRelationCategory
    {
        All = 0,
        CoaxialHole = 1,
        CoaxialProtrusion = 2,
        CoaxialCylinder = 3,
        Enclosure = 4,
        EqualRadiusFillet = 5,
        EqualOrSmallerRadiusFillet = 6,
        EqualRadiusCylinder = 7,
        EqualRadiusHole = 8,
        EqualRadiusProtrusion = 9,
        SamePlane = 10,
        Protrusion = 11,
        Depression = 12,
        CoaxialSurfaces = 13,
        AdjacentThinFaces = 14,
        AdjacentThinFacesSameOffset = 15,
        AllThinBaselineFaces = 16,
        PatternMember = 17,
        AllPatternMembers = 18,
        EqualOrSmallerSizedChamfer = 19,
        RecognizedPattern = 20,
        SurfaceEdgeLoops = 21,
        InnerFaces = 22,
        SameLengthEdges = 23,
        SheetMetalSharpEdges = 24,
        Pattern = 25,
    }
}
