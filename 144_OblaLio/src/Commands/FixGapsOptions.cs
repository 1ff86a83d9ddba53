using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// The limits a gap is found and zipped with: the edges of a gap meet at no more than the
    /// angle (radians) or lie within the distance of one another.
    /// </summary>
    public class FixGapsOptions
    {
        /// <summary>The limits the gap tool starts from: 10 degrees and 0.1 mm.</summary>
        public static readonly FixGapsOptions Default = new FixGapsOptions(AngleHelper.ToRadians(10.0), 0.0001);

        public FixGapsOptions(double angle, double distance)
        {
            Angle = angle;
            Distance = distance;
        }

        /// <summary>The largest angle, in radians.</summary>
        public double Angle { get; private set; }

        /// <summary>The largest distance.</summary>
        public double Distance { get; private set; }
    }
}
