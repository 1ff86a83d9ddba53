/*
 * Assigns fixed key numbers 0 through 35 with no gaps, 36 members in all. Members group by
 * operation: MergeFaces, SuppressEdges, ThinFace, SharpAngle, PinchFaces, FillHole and ShortEdge
 * each have ScopingMethod, NamedSelections and GeometrySelection entries. Only ThinFace,
 * SharpAngle, PinchFaces and ShortEdge also have a UseScoping key.
 */
namespace Melmedex.Common.Interop.VelmeLia {
    public enum _eRepairTopologyControl {
        
        kMergeFaces = 0,
        
        kMergeFacesScopingMethod = 1,
        
        kMergeFacesNamedSelections = 2,
        
        kMergeFacesGeometrySelection = 3,
        
        kSuppressEdges = 4,
        
        kSuppressEdgesScopingMethod = 5,
        
        kSuppressEdgesNamedSelections = 6,
        
        kSuppressEdgesGeometrySelection = 7,
        
        kRemoveThinFaces = 8,
        
        kRemoveSharpAngleFaces = 9,
        
        kPinchFaces = 10,
        
        kThinFaceWidth = 11,
        
        kRepairSharpAngle = 12,
        
        kPinchTolerance = 13,
        
        kThinFaceUseScoping = 14,
        
        kThinFaceScopingMethod = 15,
        
        kThinFaceNamedSelections = 16,
        
        kThinFaceGeometrySelection = 17,
        
        kSharpAngleUseScoping = 18,
        
        kSharpAngleScopingMethod = 19,
        
        kSharpAngleNamedSelections = 20,
        
        kSharpAngleGeometrySelection = 21,
        
        kPinchFacesUseScoping = 22,
        
        kPinchFacesScopingMethod = 23,
        
        kPinchFacesNamedSelections = 24,
        
        kPinchFacesGeometrySelection = 25,
        
        kRepairTopologyFillHole = 26,
        
        /// <summary>
        /// The FillHole group lists NamedSelections and GeometrySelection (27, 28) before
        /// ScopingMethod (29), unlike the other groups, so code must use the names rather than
        /// offsets from a group start.
        /// </summary>
        kFillHoleNamedSelections = 27,
        
        kFillHoleGeometrySelection = 28,
        
        kFillHoleScopingMethod = 29,
        
        kCollapseShortEdges = 30,
        
        kShortEdgeLength = 31,
        
        kShortEdgeUseScoping = 32,
        
        kShortEdgeScopingMethod = 33,
        
        kShortEdgeNamedSelections = 34,
        
        kShortEdgeGeometrySelection = 35,
    }
}
