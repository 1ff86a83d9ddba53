using System.Collections.Generic;

namespace OblaLio.Commands.CAE.Beams
{
    /// <summary>
    /// One beam cross-section of the section library: its shape kind and how its profile is made.
    /// </summary>
    public class CrossSectionItem
    {
        private readonly Dictionary<string, KeyValuePair<string, double>> dimensions =
            new Dictionary<string, KeyValuePair<string, double>>();

        private eCrossSectionItemType itemType;
        private string name;
        private string code1;
        private string code2;
        private string sectionName;

        /// <summary>
        /// Makes a cross-section item of the given shape. The two codes are passed through as the
        /// callers give them ("W", "F"); the section name is the profile's name or where it came from ("Imported").
        /// </summary>
        public static CrossSectionItem CreateItem(eCrossSectionItemType itemType, string name, string code1, string code2, string sectionName)
        {
            return new CrossSectionItem
            {
                itemType = itemType,
                name = name,
                code1 = code1,
                code2 = code2,
                sectionName = sectionName
            };
        }

        /// <summary>
        /// Sets the named dimension of the profile: its key ("D", "Base", "OD"...), its label and
        /// its value. Setting a key again replaces its value.
        /// </summary>
        public void SetDimension(string key, string label, double value)
        {
            dimensions[key] = new KeyValuePair<string, double>(label, value);
        }

        /// <summary>
        /// The shape of a cross-section. The spellings the API versions and the importer use for
        /// the same shape are aliases of one member.
        /// </summary>
        public enum eCrossSectionItemType
        {
            Unknown = 0,
            Channel = 1,
            Circle = 2,
            Circular = Circle,
            Disk = 3,
            FlatBar = 4,
            Hat = 5,
            HatSection = Hat,
            I = 6,
            IBeam = I,
            L = 7,
            AngleBar = L,
            Rectangle = 8,
            Rectangular = Rectangle,
            T = 9,
            TSection = T,
            Z = 10,
            ZSection = Z,
            UserDefined = 11,
            Pipe = 12,
            HatRectangular = 13,
            UserIntegrated = 14
        }

        /// <summary>
        /// How a cross-section's profile is made. Standard, Exact and Imported keep the numbers of
        /// the scripting API's CreationType. Solid is the older CreateWithoutAssembly and Hollow the
        /// older CreateAllItems (the shapes use them one for one).
        /// </summary>
        public enum eCreationType
        {
            Standard = 0,
            Exact = 1,
            Imported = 2,
            SectionDatabase = 3,
            User = 4,
            CreateAllItems = 5,
            Hollow = CreateAllItems,
            CreateWithoutAssembly = 6,
            Solid = CreateWithoutAssembly
        }
    }
}
