/*
 * Facet intersection options with a single KeepOriginal flag, which the constructor sets to false,
 * the same as the bool default.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetIntersectOptions
    {
        public FacetIntersectOptions()
        {
            KeepOriginal = false;
        }

        [LocalizedParameter("KeepOriginal", "ScriptKeepOriginal")]
        public bool KeepOriginal { get; set; }
    }
}
