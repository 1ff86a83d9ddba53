namespace OblaLio.Commands
{
    /// <summary>
    /// The way a transform (move) command moved its selection, as its script is recorded:
    /// along a direction, about an axis, in the sketch plane, along a trajectory, or radially.
    /// AlongTrajectory and RotateRadiallyAboutAxis are the V23 scripting's spellings of
    /// MoveAlongTrajectory and RadialMove.
    /// </summary>
    public enum TransformCommandMethodId
    {
        Translate = 0,
        Rotate = 1,
        Translate2D = 2,
        Rotate2D = 3,
        MoveAlongTrajectory = 4,
        RadialMove = 5,
        AlongTrajectory = MoveAlongTrajectory,
        RotateRadiallyAboutAxis = RadialMove
    }
}
