namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options that are used by the Loft commands.
    /// </summary>
    public class LoftOptions
    {
        /// <summary>
        /// LoftOptions constructor: the new geometry defaults (every geometry option on), every
        /// blend and guide option off but NormalToCenterLine, no extrude type forced.
        /// </summary>
        public LoftOptions()
        {
            GeometryCommandOptions = new GeometryCommandOptions(true);
            PeriodicBlend = false;
            RotationalBlend = false;
            ClockIt = false;
            SheetMetalBlend = false;
            IsRuled = false;
            IsLocalGuide = false;
            NormalToCenterLine = true;
            ExtrudeType = ExtrudeType.None;
        }

        /// <summary>
        /// How the loft is merged with other bodies
        /// </summary>
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// Geometry command options
        /// </summary>
        public GeometryCommandOptions GeometryCommandOptions { get; set; }

        /// <summary>
        /// Periodic blend
        /// </summary>
        public bool PeriodicBlend { get; set; }

        /// <summary>
        /// Rotational blend
        /// </summary>
        public bool RotationalBlend { get; set; }

        /// <summary>
        /// Clockwise direction
        /// </summary>
        public bool ClockIt { get; set; }

        /// <summary>
        /// Sheet metal blend
        /// </summary>
        public bool SheetMetalBlend { get; set; }

        /// <summary>
        /// Ruled
        /// </summary>
        public bool IsRuled { get; set; }

        /// <summary>
        /// Local guides
        /// </summary>
        public bool IsLocalGuide { get; set; }

        /// <summary>
        /// Profiles normal to the centerline
        /// </summary>
        public bool NormalToCenterLine { get; set; }
    }
}
