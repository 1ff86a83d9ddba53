/*
 * Converts the scripting-side fill type and fill relationship enums to and from their
 * MeshBodyHelper counterparts, and holds the two values a fix-holes command is configured with.
 * Each extension method is a plain switch that matches members by name, and all four share one
 * name, so the argument's enum type picks the overload. FacetFixHolesOptions stores the
 * scripting-side values and presets Patch and Separately.
 */
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    internal static class MeshFixHolesHelper
    {
        internal static OblaLio.Commands.MeshBodyHelper.FillOption1 GetExternalInfillType(this FillType type)
        {
            switch (type)
            {
                case FillType.Patch:
                    return OblaLio.Commands.MeshBodyHelper.FillOption1.Patch;
                case FillType.Cap:
                    return OblaLio.Commands.MeshBodyHelper.FillOption1.Cap;
                // Any value without a named case, such as an integer cast to FillType, falls back
                // to Patch. The reverse method below also falls back to Patch, so Patch is the
                // fallback in both directions.
                default:
                    return OblaLio.Commands.MeshBodyHelper.FillOption1.Patch;
            }
        }

        internal static FillType GetExternalInfillType(this OblaLio.Commands.MeshBodyHelper.FillOption1 type)
        {
            switch (type)
            {
                case OblaLio.Commands.MeshBodyHelper.FillOption1.Patch:
                    return FillType.Patch;
                case OblaLio.Commands.MeshBodyHelper.FillOption1.Cap:
                    return FillType.Cap;
                default:
                    return FillType.Patch;
            }
        }
        internal static OblaLio.Commands.MeshBodyHelper.FillOption2 GetExternalInfillType(this FillRelationship type)
        {
            switch (type)
            {
                case FillRelationship.Together:
                    return OblaLio.Commands.MeshBodyHelper.FillOption2.Together;
                case FillRelationship.Separately:
                    return OblaLio.Commands.MeshBodyHelper.FillOption2.Separately;
                // Unlisted relationship values fall back to Together here. The reverse method
                // below falls back to Separately instead, so an unlisted value does not land on
                // the same member in both directions.
                default:
                    return OblaLio.Commands.MeshBodyHelper.FillOption2.Together;
            }
        }

        internal static FillRelationship GetExternalInfillType(this OblaLio.Commands.MeshBodyHelper.FillOption2 type)
        {
            switch (type)
            {
                case OblaLio.Commands.MeshBodyHelper.FillOption2.Together:
                    return FillRelationship.Together;
                case OblaLio.Commands.MeshBodyHelper.FillOption2.Separately:
                    return FillRelationship.Separately;
                default:
                    return FillRelationship.Separately;
            }
        }
    }

    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetFixHolesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Gets or sets the fill type.
        /// </summary>
        /// <value>The type of the fill.</value>
        public FillType FillType { get; set; }

        /// <summary>
        /// Gets or sets the fill relationship.
        /// </summary>
        /// <value>The fill relationship.</value>
        public FillRelationship FillRelationship { get; set; }

        /// <summary>
        /// Create a new facet fix holes options.
        /// </summary>
        public FacetFixHolesOptions()
        {
            // Both preset values are named members, so each one survives a round trip through the
            // helper methods unchanged.
            this.FillType = FillType.Patch;
            this.FillRelationship = FillRelationship.Separately;
        }
    }
}
