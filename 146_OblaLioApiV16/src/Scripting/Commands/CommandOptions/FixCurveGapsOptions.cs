namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Fix curve gaps options.
    /// </summary>
    public class FixCurveGapsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixCurveGapsOptions object.
        /// </summary>
        public FixCurveGapsOptions()
        {
            // DefaultDistance is a public static field that is not readonly, so anything assigning
            // it changes the default for every instance constructed afterwards.
            Distance = DefaultDistance;
        }

        /// <summary>
        /// Default gap distance.
        /// </summary>
        public static double DefaultDistance = 0.0001;

        /// <summary>
        /// Distance for which gaps is open. 
        /// </summary>
        public double Distance { get; set; }
    }
}
