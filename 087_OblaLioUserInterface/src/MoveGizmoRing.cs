/*
 * Holds a single vertex array of positions with normals, named shading.
 */
using DxWrapper;

namespace OblaLio.UserInterface
{
    internal class MoveGizmoRing
    {
        internal CustomVertex.PositionNormal[] shading;
    }
}
