/*
 * Read-only arc inputs: start and end points, tangent direction lists for each end, a Z direction,
 * snap flags and the interaction context.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    interface IThreePointArcLikeTool
    {
        Point3D Start { get; }
        Point3D End { get; }
        IList<Direction> StartTangents { get; }
        IList<Direction> EndTangents { get; }
        bool EnableSnap { get; }
        Direction DirZ { get; }
        bool SnapToLine { get; }
        IInteractionContext CurrentContext { get; }
    }
}
