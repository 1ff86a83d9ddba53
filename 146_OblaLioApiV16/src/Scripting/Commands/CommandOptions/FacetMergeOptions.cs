namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Specifies options for the Facets Merge command.
    /// </summary>
    public class FacetMergeOptions
    {
        /// <summary>
        /// Set or get the KeepOriginal property which tells the command to keep or delete the original facet bodies.
        /// </summary>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Create an instance of FacetMergeOptions.
        /// </summary>
        public FacetMergeOptions()
        {
            // Original facet bodies are deleted unless the caller sets KeepOriginal.
            KeepOriginal = false;
        }
    }
}
