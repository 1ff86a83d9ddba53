namespace OblaLio.Commands
{
    /// <summary>
    /// How a split-face command places its splitter: through a picked edge or face point, perpendicular
    /// from one edge, between points on two edges, or along a cutting face or curves. The API versions'
    /// SplitterType (V16, V17, V23) map to these members by name, at the same numbers 0 to 3.
    /// The split tools spell OneEdge, TwoEdges and FaceCutter for the first, third and fourth; the
    /// sheet metal split and bend tools' Simple, Offset, LinearPerpendicularToEdge, LinearExtendPoints
    /// and the split face tool's Tool splitter follow at 4 to 8.
    /// </summary>
    public enum SplitterType
    {
        EdgeOrFacePoint = 0,
        OneEdgePerpendicular = 1,
        TwoEdge = 2,
        FaceOrCurves = 3,
        OneEdge = EdgeOrFacePoint,
        TwoEdges = TwoEdge,
        FaceCutter = FaceOrCurves,
        Simple = 4,
        Offset = 5,
        LinearPerpendicularToEdge = 6,
        LinearExtendPoints = 7,
        Tool = 8,
        // The V23 scripting's spellings: FaceEdge is the split through a point on the face or an edge
        // along U and V, FaceEdgePerpendicular the split across the face from an edge point,
        // FaceEdgeCurveSegment the split between two edge points, IntersectionSplitter the split by a
        // cutter face or curves.
        FaceEdge = EdgeOrFacePoint,
        FaceEdgePerpendicular = OneEdgePerpendicular,
        FaceEdgeCurveSegment = TwoEdge,
        IntersectionSplitter = FaceOrCurves,
        // The V17 scripting's spellings (its split face command): Face the split across the face
        // from an edge point, TrimmedFace the split along U and V through a point on the face,
        // Cylindrical the split by a cutter (datum plane, face or curve), Uncurved2PointsTrimmedFace
        // the split between two edge points of one face.
        Face = OneEdgePerpendicular,
        TrimmedFace = EdgeOrFacePoint,
        Cylindrical = FaceOrCurves,
        Uncurved2PointsTrimmedFace = TwoEdge
    }
}
