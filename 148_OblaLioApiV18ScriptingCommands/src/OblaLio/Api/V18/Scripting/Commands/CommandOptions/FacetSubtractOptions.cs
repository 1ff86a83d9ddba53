namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Options for subtract. KeepCutter keeps the bool default of false.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetSubtractOptions
    {
        /// <summary>
        /// Gets or sets whether to keep the source meshes.
        /// </summary>
        /// <value><c>true</c> if [keep original]; otherwise, <c>false</c>.</value>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Gets or sets whether to keep the cutter mesh.
        /// </summary>
        /// <value><c>true</c> if [keep cutter]; otherwise, <c>false</c>.</value>
        public bool KeepCutter { get; set; }

        /// <summary>
        /// Create a new facet sutract options.
        /// </summary>
        public FacetSubtractOptions()
        {
            KeepOriginal = false;
        }
    }
}
