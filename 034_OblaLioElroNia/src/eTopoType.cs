using Melmedex;
using Microsoft.Win32.SafeHandles;

namespace OblaLio.ElroNia
{
   /// <summary>
   /// Values up to TopoSphere and beyond are mostly single bits, but TopoWire (17),
   /// TopoUntrimmedNurbSurf (1025) and the last group are not. Compare with equality, not bit
   /// masks, unless a value is known to be a single bit.
   /// </summary>
   public enum eTopoType
    {
        TopoUnknown = 0,
        TopoVertex = 1,
        TopoEdge = 2,
        TopoFace = 4,
        TopoVolume = 8,
        TopoSheet = 16,
        TopoWire = 17,
        TopoPlane = 32,
        TopoCirCyl = 64,
        TopoCirCone = 128,
        TopoSphere = 256,
        TopoTorus = 512,
        TopoNurbSurf = 1024,
        TopoUntrimmedNurbSurf = 1025,
        TopoLine = 2048,
        TopoCircle = 4096,
        TopoEllipse = 8192,
        TopoNurbCurve = 16384,
        TopoFacetedSurface = 32768,
        TopoFacetedCurve = 90112,
        TopoNoGeometrySurface = 12800,
        TopoNoGeometryCurve = 25600,
        TopoExternalSurface = 4736,
        TopoExternalCurve = 9568,
    }
    /// <summary>
    /// Picks which end of an edge to use, for example in GetVertexReferenceFromEvaluation.
    /// </summary>
    public enum eEdgeVertexTarget {
        Start = 0,
        End = 1, };
    /// <summary>
    /// Geometry kind of a topology entity, as returned by IMelmedexTopologyQuery.GetGeometryType.
    /// Values are sequential, unlike eTopoType.
    /// </summary>
    public enum eGeomertyType
    {
        GeomNone = 0,
        GeomVolumeSheet = 1,
        GeomVolumeWire = 2,
        GeomVolumeSolid = 3,
        GeomFacePlane = 4,
        GeomFaceCirCyl = 5,
        GeomFaceCirCone = 6,
        GeomFaceSphere = 7,
        GeomFaceTorus = 8,
        GeomFaceNurbSurf = 9,
        GeomFaceFacetedSurface = 10,
        GeomFaceNoGeometrySurface = 11,
        GeomFaceExternalSurface = 12,
        GeomFaceUntrimmedNurbSurf = 13,
        GeomEdgeLine = 14,
        GeomEdgeCircle = 15,
        GeomEdgeEllipse = 16,
        GeomEdgeNurbCurve = 17,
        GeomEdgeFacetedCurve = 18,
        GeomEdgeNoGeometryCurve = 19,
        GeomEdgeExternalCurve = 20,
        // The kinds CyroTra's topology query (035) also reports from the engine's geometry flags,
        // appended with numbers of their own: surfaces of revolution, composite, split, reflected and
        // iso-parametric curves, the ephemeral (derived) geometries, and geometry evaluated later.
        REVOLVE_GEOMETRY = 21,
        COMPOSITE_GEOMETRY = 22,
        SPLIT_GEOMETRY = 23,
        REFLECT_GEOMETRY = 24,
        ISO_PARAMETRIC_GEOMETRY = 25,
        EPHEMERAL_SKIN = 26,
        EPHEMERAL_SWEPT = 27,
        EPHEMERAL_LOFT = 28,
        EPHEMERAL_SURFACE = 29,
        EPHEMERAL_INTERSECTONS = 30,
        EPHEMERAL_CONTACT_RGN = 31,
        EVALUATE_LATER = 32,
    }
}
