namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero; each scoping method key follows the key it belongs to.
/// </summary>
public enum _eRepairTopologyControl
{
    kMergeFaces,
    kMergeFacesScopingMethod,
    kMergeFacesNamedSelections,
    kMergeFacesGeometrySelection,
    kSuppressEdges,
    kSuppressEdgesScopingMethod,
    kSuppressEdgesNamedSelections,
    kSuppressEdgesGeometrySelection,
    kRemoveThinFaces,
    kRemoveSharpAngleFaces,
    kPinchFaces,
    kThinFaceWidth,
    kRepairSharpAngle,
    kPinchTolerance
}
