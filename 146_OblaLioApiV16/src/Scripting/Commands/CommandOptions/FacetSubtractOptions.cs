using OblaLio.Api.V16.Geometry;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using SCUserInterface = OblaLio.UserInterface;

    /// <summary>
    /// Options for FacetSubtract command
    /// </summary>
    public class FacetSubtractOptions
    {

        /// <inheritdoc cref="SCUserInterface.SubtractMeshDialog.KeepOriginal"/>
        public bool KeepOriginal { get; set; }

        /// <summary>
        /// Whether the cutter is kept
        /// </summary>
        public bool KeepCutter { get; set; }

        /// <summary>
        /// Create an instance of FacetSubtractOptions
        /// </summary>
        public FacetSubtractOptions()
        {
            // KeepCutter is not assigned here and keeps the bool default of false. That means both
            // the original and the cutter are consumed by default.
            KeepOriginal = false;
        }
    }
}
