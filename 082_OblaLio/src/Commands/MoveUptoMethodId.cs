namespace OblaLio.Commands
{
    /// <summary>
    /// How a move up to a reference was made, as the move tool records it for the script of a
    /// move-up-to command: to typed coordinates, oriented toward the reference (recorded as
    /// Move.OrientTo), by the anchor point (Move.UpTo with the anchor), along a handle's frame and
    /// axis (Move.UpTo with the frame), along a trajectory, rotating about an axis, or a radial
    /// move. The move tool's spellings are other names of these. NoUpTo is no move up to;
    /// Historical is the id the tool resets to between moves.
    /// </summary>
    public enum MoveUptoMethodId
    {
        NoUpTo = 0,
        Historical = 1,
        Coordinates = 2,
        OffsetUnsupported = 3,
        OffsetSupported = 4,
        FrameSupported = 5,
        Trajectory = 6,
        RadialUpTo = 7,
        RadialMove = 8,
        MoveToCoordinate = Coordinates,
        MoveObjectsOrientedTowardRef = OffsetUnsupported,
        MoveObjectsByVector = OffsetSupported,
        MoveObjectsTowardRef = FrameSupported,
        TransformAlongTrajectory = Trajectory,
        MoveObjectsRotationalMethod = RadialUpTo
    }
}
