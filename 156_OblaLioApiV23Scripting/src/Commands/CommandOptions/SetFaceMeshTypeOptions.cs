/*
 * Face mesh type settings with a division count and a MapMeshMethod; there is no constructor, so
 * NumberDivisions starts at 0 and Method at its zero value.
 */
using OblaLio.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class SetFaceMeshTypeOptions
    {
        [IntValidation("NumberDivisions", int.MinValue, int.MaxValue, true, "ScriptNumberDivisions")]
        public int NumberDivisions { get; set; }

        [LocalizedParameter("Method", "ScriptMethod")]
        public MapMeshMethod Method { get; set; }

    }
}
