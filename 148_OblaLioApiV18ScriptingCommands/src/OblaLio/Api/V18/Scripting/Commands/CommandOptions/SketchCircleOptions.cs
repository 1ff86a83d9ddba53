using OblaLio.Api.V18.Geometry;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options of a circle or arc sketched at a point of the sketch plane (as V17's and V23's
    /// write them): the directions of its U and V axes in the plane, and its start and end angles.
    /// </summary>
    public class SketchCircleOptions
    {
        /// <summary>
        /// The direction of the circle's U axis (angle 0) in the sketch plane.
        /// </summary>
        public DirectionUV DirU { get; set; }

        /// <summary>
        /// The direction of the circle's V axis in the sketch plane.
        /// </summary>
        public DirectionUV DirV { get; set; }

        /// <summary>
        /// The angle the arc starts at, in radians.
        /// </summary>
        public double StartParam { get; set; }

        /// <summary>
        /// The angle the arc ends at, in radians.
        /// </summary>
        public double EndParam { get; set; }

        /// <summary>
        /// The plane's own U and V directions, from 0 to 6.28 (just short of a full turn), as the
        /// other versions' defaults are.
        /// </summary>
        public SketchCircleOptions()
        {
            DirU = DirectionUV.Create(1, 0);
            DirV = DirectionUV.Create(0, 1);
            StartParam = 0;
            EndParam = 6.28;
        }
    }
}
