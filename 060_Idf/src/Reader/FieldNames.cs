/*
 * Gathers the field labels the reader uses as static strings taken from the Resources class. They
 * are grouped by record kind: generic coordinates, component geometry, component instance
 * placement, drilled holes, placement keepouts and placement regions. The text of each label lives
 * in the resource file, and the fields are filled when the class is first initialized.
 */
using Idf.Reader;

using Idf.Resource_Files;

namespace Idf.Reader
{
    /// <summary>
    /// Internal, so these labels can be used only inside this assembly.
    /// </summary>
    internal static class FieldNames
    {
        /// <summary>
        /// These first four are static but not readonly, so any code in the assembly can reassign
        /// them, and every later read sees the new value. All fields from ComponentGeometryName
        /// onward are readonly and fixed after initialization.
        /// </summary>
        public static string XCoord = Resources.XCoord;
        public static string YCoord = Resources.YCoord;
        public static string RotationAngle = Resources.RotationAngle;
        public static string LoopLabel = Resources.LoopLabel;

        public static readonly string ComponentGeometryName = Resources.ComponentGeometryName;
        public static readonly string ComponentPartNumber = Resources.ComponentPartNumber;

        public static readonly string ComponentUnitsDefinition = Resources.ComponentUnitsDefinition;
        public static readonly string ComponentHeight = Resources.ComponentHeight;

        /// <summary>
        /// The instance fields cover one placed component: package, part number, reference
        /// designator, position, rotation, mounting offset, board side and placement status.
        /// </summary>
        public static readonly string ComponentInstancePackageName = Resources.ComponentInstancePackageName;
        public static readonly string ComponentInstancePartNumber = Resources.ComponentInstancePartNumber;
        public static readonly string ComponentInstanceRefDes = Resources.ComponentInstanceRefDes;
        public static readonly string ComponentInstanceXCoord = Resources.ComponentInstanceXCoord;
        public static readonly string ComponentInstanceYCoord = Resources.ComponentInstanceYCoord;
        public static readonly string ComponentInstanceRotationAngle = Resources.ComponentInstanceRotationAngle;
        public static readonly string ComponentInstanceMountingOffset = Resources.ComponentInstanceMountingOffset;
        public static readonly string ComponentInstanceSideOfBoard = Resources.ComponentInstanceSideOfBoard;
        public static readonly string ComponentInstancePlacementStatus = Resources.ComponentInstancePlacementStatus;

        public static readonly string DrilledHoleDiameter = Resources.DrilledHoleDiameter;
        public static readonly string DrilledHoleXCoord = Resources.DrilledHoleXCoord;
        public static readonly string DrilledHoleYCoord = Resources.DrilledHoleYCoord;
        public static readonly string DrilledHolePlatingStyle = Resources.DrilledHolePlatingStyle;
        public static readonly string DrilledHoleAssociatedPart = Resources.DrilledHoleAssociatedPart;
        public static readonly string DrilledHoleType = Resources.DrilledHoleType;
        public static readonly string DrilledHoleOwner = Resources.DrilledHoleOwner;

        public static readonly string PlacementKeepoutOwner = Resources.PlacementKeepoutOwner;
        public static readonly string PlacementKeepoutBoardSide = Resources.PlacementKeepoutBoardSide;
        public static readonly string PlacementKeepoutHeight = Resources.PlacementKeepoutHeight;

        public static readonly string PlaceRegionOwner = Resources.PlaceRegionOwner;
        public static readonly string PlaceRegionBoardSide = Resources.PlaceRegionBoardSide;
        /// <summary>
        /// The field name uses the same spelling as the Resources member it reads. Renaming one
        /// without the other breaks the build.
        /// </summary>
        public static readonly string PlaceRegionCompmonentGroupName = Resources.PlaceRegionCompmonentGroupName;


    }
}
