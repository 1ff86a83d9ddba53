using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Class containing the results of <see cref="MeasureMomentCommandCapsule.MeasureMoment"/>.
    /// Contains the moment values, moment about X direction, moment about Y direction, and moment about Z direction.
    /// </summary>
    public class MomentInfo
    {
        public readonly Vector Values;

        public readonly Direction DirX;

        public readonly Direction DirY;

        public readonly Direction DirZ;

        /// <summary>
        /// Value for the moment about the X-axis.
        /// </summary>
        public readonly Vector MomentX;

        /// <summary>
        /// Value for the moment about the Y-axis.
        /// </summary>
        public readonly Vector MomentY;

        /// <summary>
        /// Value for the moment about the Z-axis.
        /// </summary>
        public readonly Vector MomentZ;

        /// <summary>
        /// Each moment vector is its axis direction scaled by the matching component. For example,
        /// a Y value of 5 with DirY (0,1,0) gives MomentY (0,5,0).
        /// </summary>
        internal MomentInfo(Vector values, Direction dirX, Direction dirY, Direction dirZ)
        {
            this.Values = values;
            this.DirX = dirX;
            this.DirY = dirY;
            this.DirZ = dirZ;

            this.MomentX = dirX * values.X;
            this.MomentY = dirY * values.Y;
            this.MomentZ = dirZ * values.Z;
        }
    }

}
