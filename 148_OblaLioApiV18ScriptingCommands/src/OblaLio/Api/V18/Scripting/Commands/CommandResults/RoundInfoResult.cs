namespace OblaLio.Api.V18.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of a round face query (as V16's writes it): whether the face is a round, its
    /// radius, and whether the round runs along the face's U direction.
    /// </summary>
    public class RoundInfoResult : CommandResult
    {
        /// <summary>
        /// The radius of the round; 0 when the face is not a round.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        /// True when the round runs along the face's U direction.
        /// </summary>
        public bool AlongU { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="success">Whether the face is a round</param>
        /// <param name="radius">The radius of the round</param>
        /// <param name="alongU">Whether the round runs along U</param>
        public RoundInfoResult(bool success, double radius, bool alongU)
            : base(success)
        {
            Radius = radius;
            AlongU = alongU;
        }
    }
}
