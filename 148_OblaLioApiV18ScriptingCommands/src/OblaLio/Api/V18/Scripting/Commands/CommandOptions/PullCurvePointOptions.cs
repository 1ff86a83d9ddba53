namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options that are used by the PullCurvePoints and PullCurvePointsLinear commands. 
    /// </summary>
    /// 
    public class PullCurvePointOptions
    {
        /// <summary>
        /// PullCurvePointOptions constructor
        /// </summary>
        public PullCurvePointOptions()
        {
            // Linear and Reversed match the bool defaults; they are set only to make the defaults
            // explicit.
            Linear = false;
            Reversed = false;
        }

        /// <summary>
        /// Linear Pull option
        /// </summary>
        public bool Linear { get; set; }

        /// <summary>
        /// Reversed Pull option
        /// </summary>
        public bool Reversed { get; set; }
    }
}
