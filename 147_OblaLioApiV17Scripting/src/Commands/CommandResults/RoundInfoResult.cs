namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult Object
    /// Result of the RoundInfo command script Run
    /// </summary>
    public class RoundInfoResult : CommandResult
    {
        /// <summary>
        /// Gets the radius of the first round (element enumeration) of the selected face, together with the face's transition type.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        /// Gets the orientation of the first round (element enumeration) of the input face.
        /// </summary>
        /// <remarks>
        /// Will be true when Round along U or is false Round along V.
        /// Round along U: transition type is SmoothTransition or CutTransition and radius is not null, radius direction along U.
        /// Round along V: transition type is SmoothTransition or CutTransition and radius is not null.
        /// </remarks>
        public bool AlongU { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RoundInfoResult"/> class.
        /// </summary>
        /// <param name="radius">The radius of the round.</param>
        /// <param name="alongU">Check if the round an inside round along U.</param>
        /// <param name="success">Whether the command succeeded.</param>
        public RoundInfoResult(bool success, double radius, bool alongU)
            : base(success)
        {
            // Radius and AlongU are stored exactly as passed, even when success is false, so they
            // only have meaning after a successful run.
            Radius = radius;
            AlongU = alongU;
        } // end Constructor
    } // end RoundInfoResult
} // end OblaLio.Api.V17.Scripting.Commands.CommandResults
