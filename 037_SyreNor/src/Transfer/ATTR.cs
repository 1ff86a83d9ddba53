/*
 * String keys for attributes and selections. Several values end in a colon, such as NAME_SEL and
 * COORD_SYS, while others are bare names such as BAFFLE, so any code matching on them must use the
 * exact text, colon included.
 */
namespace SyreNor.Transfer
{
    static class ATTR
    {
        public const string NAME_SEL = "NamedSelection:";
        public const string BODY_NAME = "Body Name:";
        public const string BAFFLE = "Baffle";
        public const string SPOT_WELD = "Spot Weld";
        /// <summary>
        /// SHEET_THICK is a prefix of SHEET_THICK_OFFSET, so a StartsWith test for the first also
        /// matches the second.
        /// </summary>
        public const string SHEET_THICK = "Sheet Thickness";
        public const string SHEET_THICK_OFFSET = "Sheet Thickness Offset";
        public const string FACE_THICKNESS = "FaceThickness";
        public const string COORD_SYS = "CoordinateSystem:";
        public const string MATRL_PROP = "Material Property";
        public const string CROSS_SEC = "CrossSection:";
        public const string OFFSET = "Offset:";
        public const string OFFSET_2 = "Offset2:";
        public const string ALIGNMENT = "Alignment:";
        public const string ALIGNMENT_2 = "Alignment2:";
        public const string ENCLOSURE = "EnclosureBody";
        public const string WORKPOINT = "WorkPoint:";
        public const string TOLERANCE = "PartTolerance:";
        public const string COLOR = "Color:";
        public const string SHARED_TOPO = "SharedTopology:";
        public const string AXIAL_OFFSET = "AxialOffset";
        public const string BEAM_TYPE = "Line ModelType";
    }
}
