using BriveVik.MeshModeler;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The inputs of a mesh match control, as the match tool and the match scripts pass them to the
    /// match control commands (AmiCreateMatchControlCommand, BlockMeshMatchParamsCommand). A value type:
    /// copies are independent.
    /// </summary>
    public struct MatchControlInputs
    {
        /// <summary>
        /// Rigid body (a translation) or rigid body with rotation (about the chosen axis).
        /// </summary>
        public MatchTransformationOptions MatchTransformation;

        /// <summary>
        /// The tolerance within which matched nodes are paired.
        /// </summary>
        public double MatchDefaultTolerance;

        /// <summary>
        /// The rotation angle about the axis, in degrees.
        /// </summary>
        public double RotationAngle;

        /// <summary>
        /// The point picked on the high side; null when none was picked.
        /// </summary>
        public Point3D? HighPoint;

        /// <summary>
        /// The point picked on the low side; null when none was picked.
        /// </summary>
        public Point3D? LowPoint;
    }
}
