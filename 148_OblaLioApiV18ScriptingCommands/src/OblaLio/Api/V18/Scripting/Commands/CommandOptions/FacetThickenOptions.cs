namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Options for thicken. The default thickness is in metres.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetThickenOptions
    {
        /// <summary>
        /// 1.0e-4 is 0.1 mm.
        /// </summary>
        internal static double DefaultThickness = 1.0e-4;

        /// <summary>
        /// Gets or sets the thicken thickness.
        /// </summary>
        public double Thickness { get; set; }
        /// <summary>
        /// Gets or sets the thicken direction.
        /// </summary>
        /// <value>The direction.</value>
        public ThickenDirection Direction { get; set; }
        /// <summary>
        /// Gets or sets whether to fix self-intersections.
        /// </summary>
        /// <value><c>true</c> if [fix self intersections]; otherwise, <c>false</c>.</value>
        public bool FixSelfIntersections { get; set; }

        /// <summary>
        /// Create a new facet thicken options.
        /// </summary>
        public FacetThickenOptions()
        {
            Thickness = DefaultThickness;
            // Self-intersections are fixed by default, and the thickening goes inward.
            FixSelfIntersections = true;
            Direction = ThickenDirection.Inward;
        }
    }
}
