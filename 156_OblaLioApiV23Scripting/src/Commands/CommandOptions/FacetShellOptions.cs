/*
 * Carries the scripting options for the facet shell operation and converts infill patterns between
 * the scripting MeshInfillType and OblaLio.UserInterface.MeshInfillType. A new FacetShellOptions
 * copies its length values from the static defaults when it is constructed, so changing a default
 * affects only instances created afterwards. Each length property carries a
 * ValueParameterAttribute that marks it as a model physical length with a declared range.
 * MeshInfillTypeHelper supplies a pair of extension methods, one per direction, that translate
 * each pattern by member name and turn any unlisted value into None instead of throwing.
 */
using Selection = OblaLio.Api.V23.Scripting.Selection;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Every property has a public setter, and nothing here checks one value against another, so a
    /// script may for example set InfillThickness larger than Thickness; the constructor only
    /// supplies starting values.
    /// </summary>
    public class FacetShellOptions
    {
        /// <summary>
        /// The static defaults are mutable fields rather than constants, so an internal caller can
        /// reassign them; because the constructor reads them each time it runs, a new value reaches
        /// later instances and leaves existing ones untouched.
        /// </summary>
        internal static double DefaultFilletRadius = 0;
        /// <summary>
        /// At 1e-3 the default shell thickness is ten times DefaultInFillThickness (1e-4) and equal
        /// to DefaultInFillIncrement.
        /// </summary>
        internal static double DefaultThickness = 1e-3;
        /// <summary>
        /// The constructor seeds InfillThickness from DefaultInFillThickness.
        /// </summary>
        internal static double DefaultInFillThickness = 1e-4;
        /// <summary>
        /// Same magnitude as DefaultThickness, so a default shell starts with an infill increment
        /// equal to its wall thickness.
        /// </summary>
        internal static double DefaultInFillIncrement = 1e-3;
        
        /// <summary>
        /// The declared range runs from double.MinValue to double.MaxValue, so the attribute itself
        /// admits zero and negative thicknesses; in this class only FilletRadius declares a lower
        /// bound of 0.
        /// </summary>
        [OblaLio.Scripting.ValueParameterAttribute("Thickness", OblaLio.ScriptValueType.ModelPhysicalLength, double.MinValue, double.MaxValue, true, "ScriptThickness")]
        public double Thickness
        {
            get; set;
        }

        /// <summary>
        /// Starts as ThickenDirection.Inward, the same starting direction FacetThickenOptions uses.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("Direction", "ScriptDirection")]
        public ThickenDirection Direction
        {
            get; set;
        }

        /// <summary>
        /// Shares the unbounded declared range of Thickness; the constructor seeds it from
        /// DefaultInFillIncrement.
        /// </summary>
        [OblaLio.Scripting.ValueParameterAttribute("InfillIncrement", OblaLio.ScriptValueType.ModelPhysicalLength, double.MinValue, double.MaxValue, true, "ScriptInfillIncrement")]
        public double InfillIncrement
        {
            get; set;
        }

        [OblaLio.Scripting.ValueParameterAttribute("InfillThickness", OblaLio.ScriptValueType.ModelPhysicalLength, double.MinValue, double.MaxValue, true, "ScriptInfillThickness")]
        public double InfillThickness
        {
            get; set;
        }

        /// <summary>
        /// Declared with a minimum of 0 rather than double.MinValue, so a negative radius lies
        /// outside the range the attribute advertises; the starting value is DefaultFilletRadius,
        /// which is 0.
        /// </summary>
        [OblaLio.Scripting.ValueParameterAttribute("FilletRadius", OblaLio.ScriptValueType.ModelPhysicalLength, 0, double.MaxValue, true, "ScriptFilletRadius")]
        public double FilletRadius
        {
            get; set;
        }

        /// <summary>
        /// The constructor never assigns this property, so a new instance holds
        /// default(MeshInfillType), the enum value zero; MeshInfillTypeHelper converts it to and
        /// from OblaLio.UserInterface.MeshInfillType.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("InfillType", "ScriptInfillType")]
        public MeshInfillType InfillType
        {
            get; set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("KeepOriginal", "ScriptKeepOriginal")]
        public bool KeepOriginal
        {
            get; set;
        }

        /// <summary>
        /// Starts null, and this class does not validate it or relate it to InfillType.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("CustomPattern", "ScriptCustomPattern")]
        public Selection.ISelection CustomPattern
        {
            get; set;
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("ScaleToFit", "ScriptScaleToFit")]
        public bool ScaleToFit
        {
            get; set;
        }

        /// <summary>
        /// The initializer and the constructor both set false; the initializer runs first, so the
        /// constructor's assignment is the one that decides the starting value.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("AllowVariableInfill", "ScriptAllowVariableInfill")]
        public bool AllowVariableInfill { get; set; } = false;

        /// <summary>
        /// Reads the static defaults at the moment of construction, so with the shown defaults a
        /// new instance has Thickness 1e-3, InfillIncrement 1e-3, InfillThickness 1e-4 and
        /// FilletRadius 0, with every boolean flag false and no custom pattern.
        /// </summary>
        public FacetShellOptions()
        {
            Thickness = DefaultThickness;
            Direction = ThickenDirection.Inward;
            InfillIncrement = DefaultInFillIncrement;
            // A new instance starts with the default infill thickness of 0.1 millimetre.
            InfillThickness = DefaultInFillThickness;
            FilletRadius = DefaultFilletRadius;
            KeepOriginal = false;
            CustomPattern = null;
            ScaleToFit = false;
            AllowVariableInfill = false;
        }
    }

    /// <summary>
    /// The two methods are inverses for every member they list: each switch names the same
    /// patterns, so converting out and back returns the starting value. Matching happens by member
    /// name, so the two enums' numeric values need not agree.
    /// </summary>
    internal static class MeshInfillTypeHelper
    {
        /// <summary>
        /// Extension on the scripting enum; a member added to MeshInfillType needs a case here, or
        /// that value falls through to the default branch.
        /// </summary>
        internal static OblaLio.UserInterface.MeshInfillType GetInternalInfillType(this MeshInfillType type)
        {
            switch (type)
            {
                case MeshInfillType.None:
                    return UserInterface.MeshInfillType.None;
                case MeshInfillType.Square:
                    return UserInterface.MeshInfillType.Square;
                case MeshInfillType.Triangle:
                    return UserInterface.MeshInfillType.Triangle;
                case MeshInfillType.Hex:
                    return UserInterface.MeshInfillType.Hex;
                case MeshInfillType.Hex3D:
                    return UserInterface.MeshInfillType.Hex3D;
                case MeshInfillType.Lattice:
                    return UserInterface.MeshInfillType.Lattice;
                case MeshInfillType.Custom:
                    return UserInterface.MeshInfillType.Custom;
                case MeshInfillType.CustomHole:
                    return UserInterface.MeshInfillType.CustomHole;
                case MeshInfillType.CustomRectangle:
                    return UserInterface.MeshInfillType.CustomRectangle;
                case MeshInfillType.CustomRectangleHole:
                    return UserInterface.MeshInfillType.CustomRectangleHole;
                case MeshInfillType.Tet:
                    return UserInterface.MeshInfillType.Tet;
                case MeshInfillType.Gyroid:
                    return UserInterface.MeshInfillType.Gyroid;
                case MeshInfillType.SchwarzD:
                    return UserInterface.MeshInfillType.SchwarzD;
                case MeshInfillType.SchwarzP:
                    return UserInterface.MeshInfillType.SchwarzP;
                case MeshInfillType.Irregular:
                    return UserInterface.MeshInfillType.Irregular;
                case MeshInfillType.RegularCube:
                    return UserInterface.MeshInfillType.RegularCube;
                case MeshInfillType.RegularCubeWithCenter:
                    return UserInterface.MeshInfillType.RegularCubeWithCenter;
                case MeshInfillType.RegularCubeWithDiagonals:
                    return UserInterface.MeshInfillType.RegularCubeWithDiagonals;
                case MeshInfillType.RegularCubeWithSideCenters:
                    return UserInterface.MeshInfillType.RegularCubeWithSideCenters;
                case MeshInfillType.RegularCubeWithBottomCenter:
                    return UserInterface.MeshInfillType.RegularCubeWithBottomCenter;
                case MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals:
                    return UserInterface.MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals;
                case MeshInfillType.RegularDoublePyramidAndFaceDiagonals:
                    return UserInterface.MeshInfillType.RegularDoublePyramidAndFaceDiagonals;
                case MeshInfillType.RegularDoublePyramid:
                    return UserInterface.MeshInfillType.RegularDoublePyramid;
                case MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals:
                    return UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals;
                case MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross:
                    return UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross;
                case MeshInfillType.RegularDiamond:
                    return UserInterface.MeshInfillType.RegularDiamond;
                case MeshInfillType.RegularDoublePyramidWithCross:
                    return UserInterface.MeshInfillType.RegularDoublePyramidWithCross;
                case MeshInfillType.TriangleHoles:
                    return UserInterface.MeshInfillType.TriangleHoles;
                case MeshInfillType.HexHoles:
                    return UserInterface.MeshInfillType.HexHoles;
                case MeshInfillType.Neovius:
                    return UserInterface.MeshInfillType.Neovius;
                case MeshInfillType.Lidinoid:
                    return UserInterface.MeshInfillType.Lidinoid;
                // Any value without a case, such as an integer cast to the enum that matches no
                // member, becomes None silently instead of raising ArgumentOutOfRangeException as
                // the smoothing and STL converters do.
                default:
                    return UserInterface.MeshInfillType.None;
            }
        }

        /// <summary>
        /// Maps an OblaLio.UserInterface.MeshInfillType back to the scripting enum; each case
        /// mirrors one in GetInternalInfillType.
        /// </summary>
        internal static MeshInfillType GetExternalInfillType(this OblaLio.UserInterface.MeshInfillType type)
        {
            switch (type)
            {
                case OblaLio.UserInterface.MeshInfillType.None:
                    return MeshInfillType.None;
                case OblaLio.UserInterface.MeshInfillType.Square:
                    return MeshInfillType.Square;
                case OblaLio.UserInterface.MeshInfillType.Triangle:
                    return MeshInfillType.Triangle;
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
                case OblaLio.UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals:
                    return MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonals;
                case OblaLio.UserInterface.MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross:
                    return MeshInfillType.regularDoublePyramidAndVerticalFaceDiagonalsAndCross;
                case OblaLio.UserInterface.MeshInfillType.RegularDiamond:
                    return MeshInfillType.RegularDiamond;
                case OblaLio.UserInterface.MeshInfillType.RegularDoublePyramidWithCross:
                    return MeshInfillType.RegularDoublePyramidWithCross;
                case OblaLio.UserInterface.MeshInfillType.TriangleHoles:
                    return MeshInfillType.TriangleHoles;
                case OblaLio.UserInterface.MeshInfillType.HexHoles:
                    return MeshInfillType.HexHoles;
                case OblaLio.UserInterface.MeshInfillType.Neovius:
                    return MeshInfillType.Neovius;
                case OblaLio.UserInterface.MeshInfillType.Lidinoid:
                    return MeshInfillType.Lidinoid;
                // Unlisted user-interface values also collapse to None, so two distinct unknown
                // values both come back as None and cannot be told apart afterwards.
                default:
                    return MeshInfillType.None;
            }
        }
    }
}
