/*
 * Declares nine connection-control keys, numbered implicitly from 0 for kUseToleranceList to 8 for
 * kConnectCtrlIsFaceRefs.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eConnectControl
{
    kUseToleranceList,
    kConnectTolerance,
    kConnectToleranceList,
    kConnectionSize,
    kCoplanarAngleTol,
    kPerformIntersections,
    kSplitFacesOnConnect,
    kEdgeMergeOption,
    kConnectCtrlIsFaceRefs
}
