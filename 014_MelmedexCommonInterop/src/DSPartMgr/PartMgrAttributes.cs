/*
 * Holds attribute-name strings as public constants so other code shares one spelling; some values
 * are spaced phrases, some camel-case words, and some end in a colon.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    public static class PartMgrAttributes
    {
        /// <summary>
        /// Being const, each value is copied into calling assemblies at compile time, so changing
        /// one needs those callers rebuilt.
        /// </summary>
        public const string ATTR_MA_FLAG = "ModelAssemblyFlag";
        public const string ATTR_MA_SOURCE_IDENTIFIER = "ModelAssemblySourceIdentifier";
        public const string ATTR_MA_SOURCE_TYPE = "ModelAssemblySourceType";
        /// <summary>
        /// The string "Model Assembly" differs from the constant's name, and code comparing text
        /// sees only the value.
        /// </summary>
        public const string ATTR_MA_CAD_SOURCE = "Model Assembly";
        public const string ATTR_MA_BODY_TRANSFER_ID = "Body Transfer ID";
        public const string ATTR_MA_PART_TRANSFER_ID = "Part Transfer ID";
        public const string ATTR_MA_MIRROR_TRANSFORM_FLAG = "Model Assembly Mirror Transform Flag";
        public const string ATTR_MA_VERSION = "Model Assembly Output Version";
        public const string ATTR_SHEET_THICK = "Sheet Thickness";
        public const string ATTR_FACE_THICKNESS = "FaceThickness";
        public const string ATTR_NAME_SEL = "NamedSelection:";
        public const string ATTR_MATRL_PROP = "Material Property";
        public const string ATTR_COORD_SYS = "CoordinateSystem:";
        public const string ATTR_COORD_SYS_CYLINDRICAL = "CoordinateSystemCylindrical:";
        public const string ATTR_CROSS_SEC = "CrossSection:";
        public const string ATTR_ALIGNMENT = "Alignment:";
        public const string ATTR_OFFSET = "Offset:";
        public const string ATTR_ALIGNMENT_2 = "Alignment2:";
        public const string ATTR_OFFSET_2 = "Offset2:";
        public const string ATTR_CAD_SOURCES = "CADSources";
    }
}
