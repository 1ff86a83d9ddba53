/*
 * Options for fixing holes, derived from CommandOptionsBase, default to Patch fill done
 * Separately; MeshFixHolesHelper maps both values to the MeshBodyHelper fill enums.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetFixHolesOptions : CommandOptionsBase
    {
        public FacetFixHolesOptions()
        {
            FillType = FillType.Patch;
            FillRelationship = FillRelationship.Separately;
        }

        [LocalizedParameter("FillType", "ScriptFillType")]
        public FillType FillType { get; set; }

        [LocalizedParameter("FillRelationship", "ScriptFillRelationship")]
        public FillRelationship FillRelationship { get; set; }
    }
}
