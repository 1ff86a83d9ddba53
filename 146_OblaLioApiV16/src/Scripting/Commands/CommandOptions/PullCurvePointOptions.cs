#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for PullCurvePoint command
    /// </summary>
    public class PullCurvePointOptions
    {

        /// <summary>
        /// Initializes a PullCurvePointOptions instance
        /// </summary>
        public PullCurvePointOptions()
        {
            // The point is pulled non-linearly and not reversed by default.
            Linear = false;
            Reversed = false;
        }

        /// <inheritdoc cref="Pull.Curve.PointOptions.Linear"/>
        public bool Linear { get; set; }

        /// <inheritdoc cref="Pull.Curve.PointOptions.Reversed"/>
        public bool Reversed { get; set; }
    }
}
