namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for Loft command.
    /// </summary>
    public class LoftOptions
    {

        /// <summary>
        /// What operation to perform.
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// The options for drawing new geometry.
        /// </summary>
        public GeometryCommandOptions GeometryCommandOptions { get; set; }

        /// <summary>
        /// Use periodic blend.
        /// </summary>
        public bool PeriodicBlend { get; set; }

        /// <summary>
        /// Use rotational blend.
        /// </summary>
        public bool RotationalBlend { get; set; }

        /// <summary>
        /// Clockwise direction.
        /// </summary>
        public bool ClockIt { get; set; }

        /// <summary>
        /// Use SheetMetalBlend
        /// </summary>
        public bool SheetMetalBlend { get; set; }

        /// <summary>
        /// Is ruled
        /// </summary>
        public bool IsRuled { get; set; }

        /// <summary>
        /// Uses IsLocalGuide
        /// </summary>
        public bool IsLocalGuide { get; set; }

        /// <summary>
        /// Normal to center line
        /// </summary>
        public bool NormalToCenterLine { get; set; }

        /// <summary>
        /// Constructor for Loft Options
        /// </summary>
        public LoftOptions()
        {
            //using existing new geometry defaults for Loft
            GeometryCommandOptions = new GeometryCommandOptions(true);

            // Every blend and guide flag is off except NormalToCenterLine, which defaults to true.
            PeriodicBlend = false;
            RotationalBlend = false;
            ClockIt = false;
            SheetMetalBlend = false;
            IsRuled = false;
            IsLocalGuide = false;
            NormalToCenterLine = true;
            // ExtrudeType.None leaves the kind of result to the command instead of forcing add or
            // cut.
            ExtrudeType = ExtrudeType.None;
        }
    }
}
