namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Specifies options for the Facets Intersect command.
    /// </summary>
    public class FacetIntersectOptions
    {
        /// <summary>
        /// Get or set KeepOriginal property which tells the command to keep or delete the source facet bodies
        /// </summary>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Create an instance of FacetIntersectOptions.
        /// </summary>
        public FacetIntersectOptions()
        {
            // Source facet bodies are deleted unless the caller sets KeepOriginal.
            KeepOriginal = false;
        }
    }
}
