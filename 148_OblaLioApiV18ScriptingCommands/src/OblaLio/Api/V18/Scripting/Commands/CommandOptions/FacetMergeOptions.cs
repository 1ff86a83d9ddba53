namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Options for merging meshes. The source meshes are removed by default.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetMergeOptions
    {
        /// <summary>
        /// Gets or sets whether or not to keep the original meshes.
        /// </summary>
        /// <value><c>true</c> if [keep original steps]; otherwise, <c>false</c>.</value>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Create a new instance of FacetMergeOptions.
        /// </summary>
        public FacetMergeOptions()
        {
            KeepOriginal = false;
        }
    }
}
