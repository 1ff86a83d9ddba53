using OblaLio.Api.V16.Scripting.Selection;

#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using SCUserInterface = OblaLio.UserInterface;

    /// <summary>
    /// Options for FacetSplit command
    /// </summary>
    public class FacetSplitOptions
    {
        /// <inheritdoc cref="SCUserInterface.SplitMeshDialog.Cap"/>
        public bool Cap { get; set; }

        /// <inheritdoc cref="SCUserInterface.SplitMeshDialog.CapWithInteriorPoints"/>
        public bool CapWithInteriorPoints { get; set; }

        /// <inheritdoc cref="SCUserInterface.SplitMeshDialog.SplitDatum"/>
        public ISelection SplitDatum { get; set; }

        /// <summary>
        /// Create an instance of FacetSplitOptions
        /// </summary>
        public FacetSplitOptions()
        {
            // By default no cap is made and no split datum is chosen. The caller must supply
            // SplitDatum before the split has anything to cut with.
            Cap = false;
            CapWithInteriorPoints = false;
            SplitDatum = null;
        }
    }
}
