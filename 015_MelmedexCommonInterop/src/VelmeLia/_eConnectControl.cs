/*
 * Keys for connection controls, numbered implicitly 0 to 8 in declaration order, so inserting a
 * member shifts every later value.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
}
