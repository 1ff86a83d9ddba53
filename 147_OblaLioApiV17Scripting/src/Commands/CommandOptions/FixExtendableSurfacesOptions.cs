namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used when using <see cref="IDesignFace.FixExtendableSurfaces(FixExtendableSurfacesOptions)"/>, has not direct commands, do not run <see cref="FixExtendableSurfacesOptions"/>.
    /// </summary>
    public class FixExtendableSurfacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default MaxEdgeDistance/Distance.
        /// </summary>
        public static readonly double DefaultMaxEdgeDistance = 1e-4;
        /// <summary>
        /// Distance of gap to extend.
        /// </summary>
        public double Distance { get; set; }
        /// <summary>
        /// Allow partial intersection.
        /// </summary>
        public bool AllowPartialIntersection { get; set; }
        /// <summary>
        /// Allow Merging.
        /// </summary>
        public bool Merge { get; set; }
        /// <summary>
        /// Trim surfaces.
        /// </summary>
        public bool TrimSurface { get; set; }
        /// <summary>
        /// Allow Same Body fix.
        /// </summary>
        public bool AllowSameBody { get; set; }
        /// <summary>
        /// Allow extensions to curves.
        /// </summary>
        public bool AllowExtendToCurves { get; set; }
        /// <summary>
        /// Constructor for FixExtendableSurfacesOptions.
        /// </summary>
        public FixExtendableSurfacesOptions()
        {
            // Only Distance is set; the bool flags keep their default of false.
            Distance = DefaultMaxEdgeDistance;
        }
    }
}
