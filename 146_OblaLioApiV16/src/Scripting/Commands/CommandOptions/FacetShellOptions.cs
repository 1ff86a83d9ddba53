/*
 * Holds the scripting settings for the facet shell command and converts its infill type to and
 * from the user-interface enum. MeshInfillTypeHelper supplies two extension methods that map each
 * named MeshInfillType member to the member of the same name in the other enum, so a public
 * setting can become the internal value and come back again. FacetShellOptions seeds its numeric
 * properties from three internal static defaults when constructed; later changes to those statics
 * reach only instances created afterward.
 */
using OblaLio.Api.V16.Scripting.Selection;

#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using SCUserInterface = OblaLio.UserInterface;

    /// <summary>
    /// The two methods are inverses over the nine named members: mapping Hex3D in either direction
    /// and back gives Hex3D again.
    /// </summary>
    internal static class MeshInfillTypeHelper
    {
        /// <summary>
        /// A value outside the nine named members, such as an integer cast to MeshInfillType that
        /// matches none of them, returns None instead of throwing, so an unknown input quietly
        /// becomes no infill.
        /// </summary>
        internal static SCUserInterface.MeshInfillType GetInternalInfillType(this MeshInfillType type)
        {
            switch (type)
            {
                case MeshInfillType.None: return SCUserInterface.MeshInfillType.None;
                case MeshInfillType.Square: return SCUserInterface.MeshInfillType.Square;
                case MeshInfillType.Hex: return SCUserInterface.MeshInfillType.Hex;
                case MeshInfillType.Hex3D: return SCUserInterface.MeshInfillType.Hex3D;
                case MeshInfillType.Lattice: return SCUserInterface.MeshInfillType.Lattice;
                case MeshInfillType.Custom: return SCUserInterface.MeshInfillType.Custom;
                case MeshInfillType.CustomHole: return SCUserInterface.MeshInfillType.CustomHole;
                case MeshInfillType.CustomRectangle:
                    return SCUserInterface.MeshInfillType.CustomRectangle;
                case MeshInfillType.CustomRectangleHole:
                    return SCUserInterface.MeshInfillType.CustomRectangleHole;
                default: return SCUserInterface.MeshInfillType.None;
            }
        }

        /// <summary>
        /// Same fallback as the outward mapping: an internal value not listed here comes back as
        /// None.
        /// </summary>
        internal static MeshInfillType GetExternalInfillType(this SCUserInterface.MeshInfillType type)
        {
            switch (type)
            {
                case SCUserInterface.MeshInfillType.None: return MeshInfillType.None;
                case SCUserInterface.MeshInfillType.Square: return MeshInfillType.Square;
                case SCUserInterface.MeshInfillType.Hex: return MeshInfillType.Hex;
                case SCUserInterface.MeshInfillType.Hex3D: return MeshInfillType.Hex3D;
                case SCUserInterface.MeshInfillType.Lattice: return MeshInfillType.Lattice;
                case SCUserInterface.MeshInfillType.Custom: return MeshInfillType.Custom;
                case SCUserInterface.MeshInfillType.CustomHole: return MeshInfillType.CustomHole;
                case SCUserInterface.MeshInfillType.CustomRectangle:
                    return MeshInfillType.CustomRectangle;
                case SCUserInterface.MeshInfillType.CustomRectangleHole:
                    return MeshInfillType.CustomRectangleHole;
                default: return MeshInfillType.None;
            }
        }
    }

    /// <summary>
    /// Options for FacetShellMesh command
    /// </summary>
    public class FacetShellOptions
    {
        /// <summary>
        /// These statics are not readonly, so assigning to them changes the starting values of
        /// every FacetShellOptions constructed afterward, while existing instances keep the copies
        /// they already hold.
        /// </summary>
        internal static double DefaultThickness = 0.001;
        internal static double DefaultInFillThickness = 0.0001;
        internal static double DefaultInFillIncrement = 0.001;

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.Thickness"/>
        public double Thickness { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.Direction"/>
        public ThickenDirection Direction { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.InfillIncrement"/>
        public double InfillIncrement { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.InfillThickness"/>
        public double InfillThickness { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.InfillType"/>
        public MeshInfillType InfillType { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.keepOriginal"/>
        public bool KeepOriginal { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.CustomPattern"/>
        public ISelection CustomPattern { get; set; }

        /// <inheritdoc cref="SCUserInterface.ThickenMeshDialog.ScaleToFit"/>
        public bool ScaleToFit { get; set; }

        /// <summary>
        /// Create an instance of FacetShellOptions
        /// </summary>
        public FacetShellOptions()
        {
            // Thickness starts at 0.001 and InfillIncrement at 0.001, while InfillThickness starts
            // ten times smaller at 0.0001.
            Thickness = DefaultThickness;
            Direction = ThickenDirection.Inward;
            InfillIncrement = DefaultInFillIncrement;
            // InfillThickness is seeded from DefaultInFillThickness here.
            InfillThickness = DefaultInFillThickness;
            // InfillType is not assigned in this constructor, so it keeps the default value of its
            // enum type; KeepOriginal and ScaleToFit start off and CustomPattern starts with no
            // selection.
            KeepOriginal = false;
            CustomPattern = null;
            ScaleToFit = false;
        }
    }
}
