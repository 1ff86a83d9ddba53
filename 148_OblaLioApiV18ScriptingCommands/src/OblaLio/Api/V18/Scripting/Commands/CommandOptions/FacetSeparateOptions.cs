namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Options for the separate command. Manifold is false by default.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetSeparateOptions
    {
        /// <summary>
        /// Gets or sets whether facet bodies should only separate non-manifold.
        /// </summary>
        public bool Manifold { get; set; }

        /// <summary>
        /// Create a new facet separate options.
        /// </summary>
        public FacetSeparateOptions()
        {
            Manifold = false;
        }
    }
}
