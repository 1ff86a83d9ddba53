/*
 * Fixed attribute key strings for supplemental data. Several of them carry a trailing colon as
 * part of their text, so code matching those keys must keep it. Others, such as BAFFLE or
 * SPOT_WELD, have no colon.
 */
namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    static class ATTR
    {
        // Body
        public const string NAME_SEL = "NamedSelection:";
        public const string BODY_NAME = "Body Name:";
        public const string BAFFLE = "Baffle";
        public const string SPOT_WELD = "Spot Weld";
        public const string SHEET_THICK = "Sheet Thickness";
        public const string FACE_THICKNESS = "FaceThickness";
        public const string SHEET_THICK_OFFSET = "Sheet Thickness Offset";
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
        public const string AXIAL_OFFSET = "AxialOffset";
        /// <summary>
        /// The text of BEAM_TYPE differs from its constant name, so search by value when tracing
        /// where it is matched.
        /// </summary>
        public const string BEAM_TYPE = "Line ModelType";
    }
}
