/*
 * Holds the single scripting option for facet separation, a Manifold flag that a new instance
 * leaves false.
 */
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FacetSeparateOptions
    {
        [OblaLio.Scripting.LocalizedParameterAttribute("Manifold", "ScriptManifold")]
        public bool Manifold
        {
            get;
            set;
        }

        public FacetSeparateOptions()
        {
            Manifold = false;
        }
    }
}
