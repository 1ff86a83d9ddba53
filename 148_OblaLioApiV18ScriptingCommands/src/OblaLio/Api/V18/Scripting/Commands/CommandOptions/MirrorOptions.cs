namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// The options for mirroring (as V17's MirrorOptions).
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class MirrorOptions
    {
        /// <summary>
        /// Gets or sets whether to merge the objects before mirroring (default is true).
        /// </summary>
        public bool MergeObjects { get; set; }
        /// <summary>
        /// Gets or sets whether to add relationships between the objects and their mirror duplicate (default is true).
        /// </summary>
        public bool CreateRelationships { get; set; }

        /// <summary>
        /// Constructor for MirrorOptions.
        /// </summary>
        /// <returns>Instance of MirrorOptions class</returns>
        public MirrorOptions()
        {
            // Both options default to true, which matches what the property summaries say.
            this.MergeObjects = true;
            this.CreateRelationships = true;
        }
    }
}
