/*
 * String constants naming the XML elements and attributes of an AMF file, so readers compare names
 * from one place instead of repeating literals. System.Xml name matching is case-sensitive, so
 * each value must match the file's spelling exactly. AmfReader uses the unit, object,
 * constellation, id, instance, objectid, metadata and name entries directly; the rest cover mesh,
 * material, texture, color and transform data.
 */
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Contains tag names in an AMF file.
    /// </summary>
    internal sealed class AmfFileTags
    {
        /// <summary>
        /// Root element name; AmfReader takes DocumentElement as it is and never compares its name
        /// with this value.
        /// </summary>
        public const string Amf = "amf";
        public const string Version = "version";
        /// <summary>
        /// Attribute on the root element; when it is non-empty, its value goes to
        /// AmfHelper.GetLengthType, and the unit words that follow are the candidate values.
        /// </summary>
        public const string Unit = "unit";
        public const string Feet = "feet";
        public const string Inch = "inch";
        public const string Meter = "meter";
        public const string Millimeter = "millimeter";
        public const string Micrometer = "micrometer";
        /// <summary>
        /// Both micrometer and micron are listed, so each spelling has a constant.
        /// </summary>
        public const string Micron = "micron";
        /// <summary>
        /// Metadata children hold a type/value pair; AmfReader takes an item name from the first
        /// one whose type equals Name.
        /// </summary>
        public const string Metadata = "metadata";
        public const string Type = "type";
        public const string Object = "object";
        /// <summary>
        /// Constellation ids are parsed with int.Parse, so a non-numeric value ends the read with a
        /// false result.
        /// </summary>
        public const string Id = "id";
        public const string Mesh = "mesh";
        public const string Vertices = "vertices";
        public const string Vertex = "vertex";
        public const string Volume = "volume";
        public const string Constellation = "constellation";
        public const string Texture = "texture";
        public const string Width = "width";
        public const string Height = "height";
        public const string Depth = "depth";
        public const string Tiled = "tiled";
        public const string Grayscale = "grayscale";
        public const string Material = "material";
        public const string Materialid = "materialid";
        public const string Name = "name";
        public const string Edge = "edge";
        public const string Coordinates = "coordinates";
        public const string X = "x";
        public const string Y = "y";
        public const string Z = "z";
        public const string Normal = "normal";
        public const string NX = "nx";
        public const string NY = "ny";
        public const string NZ = "nz";
        /// <summary>
        /// A triangle names its corners through v1, v2 and v3.
        /// </summary>
        public const string Triangle = "triangle";
        public const string V1 = "v1";
        public const string V2 = "v2";
        public const string V3 = "v3";
        public const string Color = "color";
        public const string R = "r";
        public const string G = "g";
        public const string B = "b";
        public const string A = "a";
        /// <summary>
        /// The texmap names below match the fields of TextureMap: four channel texture ids, then u,
        /// v, w per corner.
        /// </summary>
        public const string Texmap = "texmap";
        public const string Rtexid = "rtexid";
        public const string Gtexid = "gtexid";
        public const string Btexid = "btexid";
        public const string Atexid = "atexid";
        public const string Utex1 = "utex1";
        public const string Utex2 = "utex2";
        public const string Utex3 = "utex3";
        public const string Vtex1 = "vtex1";
        public const string Vtex2 = "vtex2";
        public const string Vtex3 = "vtex3";
        public const string Wtex1 = "wtex1";
        public const string Wtex2 = "wtex2";
        public const string Wtex3 = "wtex3";
        public const string Instance = "instance";
        /// <summary>
        /// An instance's objectid may name either an object or another constellation.
        /// </summary>
        public const string Objectid = "objectid";
        public const string Deltax = "deltax";
        public const string Deltay = "deltay";
        public const string Deltaz = "deltaz";
        public const string RX = "rx";
        public const string RY = "ry";
        public const string RZ = "rz";
        public const string SX = "sx";
        public const string SY = "sy";
        public const string SZ = "sz";
    }
}
