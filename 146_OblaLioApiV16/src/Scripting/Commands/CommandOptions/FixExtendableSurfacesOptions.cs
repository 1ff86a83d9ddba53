#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Only Distance is initialised. All boolean flags keep the default false, so partial
    /// intersection, merge, trim, same-body and extend-to-curves are all off unless set.
    /// </summary>
    public class FixExtendableSurfacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Maximum distance between opposite edges of the extending and existing surface
        /// </summary>
        public double Distance { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.MergeAcrossSeams"/>
        public bool AllowPartialIntersection { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.MergeAcrossSeams"/>
        public bool Merge { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.TrimSurfaces"/>
        public bool TrimSurface { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.AllowSameBodyFix"/>
        public bool AllowSameBody { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.AllowExtendToCurves"/>
        public bool AllowExtendToCurves { get; set; }

        /// <inheritdoc cref="Document.FixExtendableSurfacesOptions.MaxEdgeDistance"/>
        public static readonly double DefaultMaxEdgeDistance = 0.0001;

        /// <inheritdoc cref="CommandOptionsBase.CommandOptionsBase"/>
        public FixExtendableSurfacesOptions()
        {
            // The default maximum edge distance of 0.0001 is applied to Distance.
            Distance = DefaultMaxEdgeDistance;
        }
    }
}
