using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Api = global::OblaLio.Api;
    /// <summary>
    /// Separates all pieces with no selection or options, so no prescript step is needed.
    /// </summary>
    public class FacetSeparateAllScriptGenerator : Api.Scripting.ScriptGenerator<MeshDetachAllPiecesCommandInitializer>
    {
        /// <summary>
        /// Generate the script.
        /// </summary>
        /// <param name="initializer">The initializer.</param>
        /// <returns>A string with the generated script.</returns>
        public override string GenerateScript(MeshDetachAllPiecesCommandInitializer initializer)
        { 
			return "result = FacetSeparate.All()";
		}
	}
}
