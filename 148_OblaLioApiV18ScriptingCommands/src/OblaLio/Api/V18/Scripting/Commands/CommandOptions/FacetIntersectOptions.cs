namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Conversion options used in a mesh intersect.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetIntersectOptions
    {
        /// <summary>
        /// Gets or sets whether to keep the original (true to keep the original and false to destroy it).
        /// </summary>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Create a new facet intersect options.
        /// </summary>
        public FacetIntersectOptions()
        {
            // The original is destroyed by default.
            KeepOriginal = false;
        }
    }
}
