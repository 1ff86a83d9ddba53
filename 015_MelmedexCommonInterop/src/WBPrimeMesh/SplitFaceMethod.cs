/*
 * Selects the SplitFaces mode, with implicit values 0, 1 and 2 in declaration order.
 */
namespace Melmedex.Common.Interop.WBPrimeMesh;

public enum SplitFaceMethod
{
    SplitFaceMethodByInteriorEdges,
    SplitFaceMethodByVertices,
    SplitFaceMethodByCoordinates,
};
