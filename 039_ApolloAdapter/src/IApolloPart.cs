namespace ApolloAdapter
{
    /// <summary>
    /// One part of the model, identified by Id.
    /// </summary>
    public interface IApolloPart
    {
        /// <summary>
        /// Toggle this switch if the selected part is enabled/disabled for analysis
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Id identifies the part and is read-only.
        /// </summary>
        uint Id { get; }

        /// <summary>
        /// Toggle this switch if you want to allow void voxels on the selected part
        /// </summary>
        bool Inverted { get; set; }

        /// <summary>
        /// Toggle this switch if you want to render the parts voxel meshes
        /// </summary>
        bool IsVisible { get; set; }
    }
}
