namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Stores various options for Mirror and Pattern commands.
    /// </summary>
    public class MirrorOptions
    {
        /// <summary>
        /// Get or set the merge objects option.
        /// </summary>
        public bool MergeObjects { get; set; }

        /// <summary>
        /// Get or set the create relationships option.
        /// </summary>
        public bool CreateRelationships { get; set; }

        /// <summary>
        /// Create an instance of MirrorOptions.
        /// </summary>
        public MirrorOptions()
        {
            // Mirror and pattern merge objects and create relationships unless the caller turns
            // them off.
            MergeObjects = true;
            CreateRelationships = true;
        }
    }
}
