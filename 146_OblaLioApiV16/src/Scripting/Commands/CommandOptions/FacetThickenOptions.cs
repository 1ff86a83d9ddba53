#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using SCUserInterface = OblaLio.UserInterface;

    /// <summary>
    /// Options for FacetThicken command
    /// </summary>
    public class FacetThickenOptions
    {
        /// <summary>
        /// The shell default is 0.001 while this surface-thicken default is 0.0001. They are
        /// independent values, so changing one does not change the other.
        /// </summary>
        internal static double DefaultThickness = 0.0001;


        /// <inheritdoc cref="SCUserInterface.ThickenSurfaceMeshDialog.Thickness"/>
        public double Thickness { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenSurfaceMeshDialog.Direction"/>
        public ThickenDirection Direction { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenSurfaceMeshDialog.FixSelfIntersectionChcekBox"/>
        public bool FixSelfIntersections { get; set; }

        /// <summary>
        /// Create an instance of FacetThickenOptions
        /// </summary>
        public FacetThickenOptions()
        {
            Thickness = DefaultThickness;
            // Self-intersection repair is on by default. A script must set it to false explicitly
            // to skip the repair.
            FixSelfIntersections = true;
            Direction = ThickenDirection.Inward;
        }
    }
}
