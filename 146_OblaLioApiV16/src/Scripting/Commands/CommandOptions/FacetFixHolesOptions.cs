/*
 * Converts the public hole-fill settings to and from the MeshBodyHelper fill options through four
 * extension methods that share one name, so the overload is chosen by the type of the value they
 * are called on. FacetFixHolesOptions carries the two public settings, which start as Patch and
 * Separately.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    internal static class MeshFixHolesHelper
    {
        /// <summary>
        /// Maps FillType to FillOption1; any value other than Patch or Cap falls back to Patch.
        /// </summary>
        internal static MeshBodyHelper.FillOption1 GetExternalInfillType(this FillType type)
        {
            switch (type)
            {
                case FillType.Patch:
                    return MeshBodyHelper.FillOption1.Patch;
                case FillType.Cap:
                    return MeshBodyHelper.FillOption1.Cap;
                default:
                    return MeshBodyHelper.FillOption1.Patch;
            }
        }

        /// <summary>
        /// Reverse of the method above: a round trip such as Cap to Cap to Cap returns the starting
        /// value, and unknown values become Patch.
        /// </summary>
        internal static FillType GetExternalInfillType(this MeshBodyHelper.FillOption1 type)
        {
            switch (type)
            {
                case MeshBodyHelper.FillOption1.Patch:
                    return FillType.Patch;
                case MeshBodyHelper.FillOption1.Cap:
                    return FillType.Cap;
                default:
                    return FillType.Patch;
            }
        }

        /// <summary>
        /// Unmatched FillRelationship values fall back to Together here.
        /// </summary>
        internal static MeshBodyHelper.FillOption2 GetExternalInfillType(this FillRelationship type)
        {
            switch (type)
            {
                case FillRelationship.Together:
                    return MeshBodyHelper.FillOption2.Together;
                case FillRelationship.Separately:
                    return MeshBodyHelper.FillOption2.Separately;
                default:
                    return MeshBodyHelper.FillOption2.Together;
            }
        }

        /// <summary>
        /// Unmatched FillOption2 values fall back to Separately, unlike the opposite direction
        /// above, which falls back to Together.
        /// </summary>
        internal static FillRelationship GetExternalInfillType(this MeshBodyHelper.FillOption2 type)
        {
            switch (type)
            {
                case MeshBodyHelper.FillOption2.Together:
                    return FillRelationship.Together;
                case MeshBodyHelper.FillOption2.Separately:
                    return FillRelationship.Separately;
                default:
                    return FillRelationship.Separately;
            }
        }
    }

    /// <summary>
    /// Specifies options for the Facets Fix Holes command.
    /// </summary>
    public class FacetFixHolesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Get or set the way in which holes will be blocked.
        /// </summary>
        public FillType FillType { get; set; }

        /// <summary>
        /// Get or set how holes will be separated.
        /// </summary>
        public FillRelationship FillRelationship { get; set; }

        /// <summary>
        /// Create an instance of FacetFixHolesOptions.
        /// </summary>
        public FacetFixHolesOptions()
        {
            // A caller who sets neither property gets these values, and a fresh instance converts
            // to FillOption1.Patch and FillOption2.Separately.
            FillType = FillType.Patch;
            FillRelationship = FillRelationship.Separately;
        }
    }
}
