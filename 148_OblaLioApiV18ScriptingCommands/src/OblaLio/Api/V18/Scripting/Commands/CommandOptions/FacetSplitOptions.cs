namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    using OblaLio.Api.V18.Scripting.Selection;

    /// <summary>
    /// Options for splitting a mesh. There is no cap by default, and SplitDatum must be given by
    /// the caller.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetSplitOptions
    {
        /// <summary>
        /// Gets or sets a value indicating whether to cap the mesh at boundary nodes or allow cap to intersect the surface within a tri.
        /// </summary>
        public bool Cap { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether to cap the mesh with A) boundary nodes = false, or B) approximate tri shape (TriPrimitive.AnyPoint) = true.
        /// </summary>
        public bool CapWithInteriorPoints { get; set; }
        /// <summary>
        /// Gets or sets the object or plane that the mesh will be split by.
        /// </summary>
        public ISelection SplitDatum { get; set; }

        /// <summary>
        /// Create a new facet split options.
        /// </summary>
        public FacetSplitOptions()
        {
            Cap = false;
            CapWithInteriorPoints = false;
            // Null means no split object or plane has been chosen yet.
            SplitDatum = null;
        }
    }
}
