/*
 * Translates the scripting MeshInfillType to and from the OblaLio.UserInterface enum of the same
 * name, and holds the settings for a facet shell command. The two helper methods are mirror-image
 * switches over the same twenty-six named cases. Because they match members by name rather than by
 * numeric value, the two enums can number their members differently without breaking the mapping.
 * FacetShellOptions is a plain property bag whose constructor copies its defaults from static
 * fields. The infill type it stores is the scripting enum, which the helper methods translate for
 * the internal side.
 */
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    using OblaLio.Api.V17.Scripting.Selection;

    internal static class MeshInfillTypeHelper
    {
        /// <summary>
        /// Converts a scripting value to the internal one. A member added to the scripting enum
        /// also needs a case here, because without one it quietly becomes None instead of failing.
        /// </summary>
        internal static OblaLio.UserInterface.MeshInfillType GetInternalInfillType(this MeshInfillType type)
        {
            switch (type)
            {
                case MeshInfillType.None:
                    return OblaLio.UserInterface.MeshInfillType.None;
                case MeshInfillType.Square:
                    return OblaLio.UserInterface.MeshInfillType.Square;
                case MeshInfillType.Hex:
                    return OblaLio.UserInterface.MeshInfillType.Hex;
                case MeshInfillType.Hex3D:
                    return OblaLio.UserInterface.MeshInfillType.Hex3D;
                case MeshInfillType.Lattice:
                    return OblaLio.UserInterface.MeshInfillType.Lattice;
                case MeshInfillType.Custom:
                    return OblaLio.UserInterface.MeshInfillType.Custom;
                case MeshInfillType.CustomHole:
                    return OblaLio.UserInterface.MeshInfillType.CustomHole;
                case MeshInfillType.CustomRectangle:
                    return OblaLio.UserInterface.MeshInfillType.CustomRectangle;
                case MeshInfillType.CustomRectangleHole:
                    return OblaLio.UserInterface.MeshInfillType.CustomRectangleHole;
                case MeshInfillType.Tet:
                    return OblaLio.UserInterface.MeshInfillType.Tet;
                case MeshInfillType.Gyroid:
                    return OblaLio.UserInterface.MeshInfillType.Gyroid;
                case MeshInfillType.SchwarzD:
                    return OblaLio.UserInterface.MeshInfillType.SchwarzD;
                case MeshInfillType.SchwarzP:
                    return OblaLio.UserInterface.MeshInfillType.SchwarzP;
                case MeshInfillType.Irregular:
                    return OblaLio.UserInterface.MeshInfillType.Irregular;
                case MeshInfillType.RegularCube:
                    return OblaLio.UserInterface.MeshInfillType.RegularCube;
                case MeshInfillType.RegularCubeWithCenter:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithCenter;
                case MeshInfillType.RegularCubeWithDiagonals:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithDiagonals;
                case MeshInfillType.RegularCubeWithSideCenters:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithSideCenters;
                case MeshInfillType.RegularCubeWithBottomCenter:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenter;
                case MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals:
                    return OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals;
                case MeshInfillType.RegularDoublePyramidAndFaceDiagonals:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidAndFaceDiagonals;
                case MeshInfillType.RegularDoublePyramid:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramid;
                case MeshInfillType.RegularDiamond:
                    return OblaLio.UserInterface.MeshInfillType.RegularDiamond;
                case MeshInfillType.RegularDoublePyramidWithCross:
                    return OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidWithCross;
                case MeshInfillType.TriangleHoles:
                    return OblaLio.UserInterface.MeshInfillType.TriangleHoles;
                case MeshInfillType.HexHoles:
                    return OblaLio.UserInterface.MeshInfillType.HexHoles;
                // Values with no case, including integers cast to the enum, map to None rather
                // than throwing. An unsupported infill type therefore turns into no infill instead
                // of an error.
                default:
                    return OblaLio.UserInterface.MeshInfillType.None;
            }
        }

        /// <summary>
        /// Reverse of GetInternalInfillType, with the same member list. For every named case, a
        /// value passed through both methods comes back unchanged; any other value comes back as
        /// None.
        /// </summary>
        internal static MeshInfillType GetExternalInfillType(this OblaLio.UserInterface.MeshInfillType type)
        {
            switch (type)
            {
                case OblaLio.UserInterface.MeshInfillType.None:
                    return MeshInfillType.None;
                case OblaLio.UserInterface.MeshInfillType.Square:
                    return MeshInfillType.Square;
                case OblaLio.UserInterface.MeshInfillType.Hex:
                    return MeshInfillType.Hex;
                case OblaLio.UserInterface.MeshInfillType.Hex3D:
                    return MeshInfillType.Hex3D;
                case OblaLio.UserInterface.MeshInfillType.Lattice:
                    return MeshInfillType.Lattice;
                case OblaLio.UserInterface.MeshInfillType.Custom:
                    return MeshInfillType.Custom;
                case OblaLio.UserInterface.MeshInfillType.CustomHole:
                    return MeshInfillType.CustomHole;
                case OblaLio.UserInterface.MeshInfillType.CustomRectangle:
                    return MeshInfillType.CustomRectangle;
                case OblaLio.UserInterface.MeshInfillType.CustomRectangleHole:
                    return MeshInfillType.CustomRectangleHole;
                case OblaLio.UserInterface.MeshInfillType.Tet:
                    return MeshInfillType.Tet;
                case OblaLio.UserInterface.MeshInfillType.Gyroid:
                    return MeshInfillType.Gyroid;
                case OblaLio.UserInterface.MeshInfillType.SchwarzD:
                    return MeshInfillType.SchwarzD;
                case OblaLio.UserInterface.MeshInfillType.SchwarzP:
                    return MeshInfillType.SchwarzP;
                case OblaLio.UserInterface.MeshInfillType.Irregular:
                    return MeshInfillType.Irregular;
                case OblaLio.UserInterface.MeshInfillType.RegularCube:
                    return MeshInfillType.RegularCube;
                case OblaLio.UserInterface.MeshInfillType.RegularCubeWithCenter:
                    return MeshInfillType.RegularCubeWithCenter;
                case OblaLio.UserInterface.MeshInfillType.RegularCubeWithDiagonals:
                    return MeshInfillType.RegularCubeWithDiagonals;
                case OblaLio.UserInterface.MeshInfillType.RegularCubeWithSideCenters:
                    return MeshInfillType.RegularCubeWithSideCenters;
                case OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenter:
                    return MeshInfillType.RegularCubeWithBottomCenter;
                case OblaLio.UserInterface.MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals:
                    return MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals;
                case OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidAndFaceDiagonals:
                    return MeshInfillType.RegularDoublePyramidAndFaceDiagonals;
                case OblaLio.UserInterface.MeshInfillType.RegularDoublePyramid:
                    return MeshInfillType.RegularDoublePyramid;
                case OblaLio.UserInterface.MeshInfillType.RegularDiamond:
                    return MeshInfillType.RegularDiamond;
                case OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidWithCross:
                    return MeshInfillType.RegularDoublePyramidWithCross;
                case OblaLio.UserInterface.MeshInfillType.TriangleHoles:
                    return MeshInfillType.TriangleHoles;
                case OblaLio.UserInterface.MeshInfillType.HexHoles:
                    return MeshInfillType.HexHoles;
                default:
                    return MeshInfillType.None;
            }
        }
    }

    /// <summary>
    /// Option bag for shelling a facet body: the wall thickness and direction, the infill type with
    /// its increment and thickness, an optional custom pattern selection, a scale-to-fit flag and
    /// whether to keep the source body. No property checks its value, so a zero or negative
    /// thickness is passed on unchanged to whatever reads these options.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetShellOptions
    {
        /// <summary>
        /// These defaults are static but not readonly, so code in the assembly can reassign them. A
        /// reassignment affects every FacetShellOptions constructed afterwards and none constructed
        /// before.
        /// </summary>
        internal static double DefaultThickness = 1.0e-3;
        /// <summary>
        /// The infill thickness default is one tenth of the infill increment default (1.0e-4
        /// against 1.0e-3), and the increment default equals the shell thickness default.
        /// </summary>
        internal static double DefaultInFillThickness = 1.0e-4;
        internal static double DefaultInFillIncrement = 1.0e-3;

        /// <summary>
        /// Gets or sets the shell thickness.
        /// </summary>
        /// <value>The shell thickness.</value>
        public double Thickness { get; set; }
        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        /// <value>The direction.</value>
        public ThickenDirection Direction { get; set; }
        /// <summary>
        /// Gets or sets the infill increment.
        /// </summary>
        /// <value>The infill increment.</value>
        public double InfillIncrement { get; set; }
        /// <summary>
        /// Gets or sets the infill thickness.
        /// </summary>
        /// <value>The infill thickness.</value>
        public double InfillThickness { get; set; }
        /// <summary>
        /// Gets or sets the type of infill.
        /// </summary>
        /// <value>The type of the infill.</value>
        public MeshInfillType InfillType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [keep original steps].
        /// </summary>
        /// <value><c>true</c> if [keep original steps]; otherwise, <c>false</c>.</value>
        public bool KeepOriginal { get; set; }
        /// <summary>
        /// Gets or sets the custom pattern.
        /// </summary>
        /// <value>The custom pattern.</value>
        public ISelection CustomPattern { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [scale to fit].
        /// </summary>
        /// <value><c>true</c> if [scale to fit]; otherwise, <c>false</c>.</value>
        public bool ScaleToFit { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FacetShellOptions"/> class.
        /// </summary>
        public FacetShellOptions()
        {
            // Each instance copies the static defaults when it is constructed, and the properties
            // hold doubles, so later edits to an instance never touch the shared fields.
            this.Thickness = DefaultThickness;
            // Inward is the preset direction, the same one FacetThickenOptions uses.
            this.Direction = ThickenDirection.Inward;
            this.InfillIncrement = DefaultInFillIncrement;
            this.InfillThickness = DefaultInFillThickness;
            this.KeepOriginal = false;
            // CustomPattern starts null. InfillType is not assigned in this constructor, so it
            // holds the zero value of MeshInfillType.
            this.CustomPattern = null;
            this.ScaleToFit = false;
        }
    }
}
