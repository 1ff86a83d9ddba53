using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for Extract command with volume type
    /// </summary>
    public class VolumeExtractOptions
    {
        /// <inheritdoc cref="Document.VolumeExtractOptions.MergeCreatedVolume"/>
        public bool MergeCreatedVolume { get; set; }

        /// <inheritdoc cref="Document.VolumeExtractOptions.ImprintCappingEdges"/>
        public bool ImprintCappingEdges { get; set; }

        /// <inheritdoc cref="Document.VolumeExtractOptions.SeedPoint"/>
        public SurfaceEvaluation SeedPoint { get; set; }

        /// <summary>
        /// Automatically create instance of Extract VolumeExtractOptions;  This
        /// constructor is intentionally left free of assignments
        /// </summary>
        public VolumeExtractOptions()
        {

        }
    }
}
