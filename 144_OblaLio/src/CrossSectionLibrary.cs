using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using OblaLio.Commands.CAE.Beams;

namespace OblaLio
{
    /// <summary>
    /// A library of standard beam cross-sections, grouped in families ("W", "HSS", "IPE"...).
    /// A library file (.csl) is XML:
    /// <code>
    /// &lt;CrossSectionLibrary&gt;
    ///   &lt;Family Name="W" Type="I"&gt;
    ///     &lt;Item Name="W44X335"&gt;
    ///       &lt;Dimension Key="D" Label="d" Value="1.12"/&gt; ...
    ///     &lt;/Item&gt;
    ///   &lt;/Family&gt;
    /// &lt;/CrossSectionLibrary&gt;
    /// </code>
    /// Type is a <see cref="CrossSectionItem.eCrossSectionItemType"/> name; an Item may give its own Type. Dimension keys
    /// are those <see cref="CrossSectionItem"/> reads ("D", "Base", "TF", "TW", "OD", "ID", "BB", "HT", "TDES"...), their
    /// values in meters, written with the invariant culture.
    /// </summary>
    public class CrossSectionLibrary
    {
        private readonly Dictionary<string, List<CrossSectionItem>> families =
            new Dictionary<string, List<CrossSectionItem>>();
        private readonly List<string> familyNames = new List<string>();

        public CrossSectionLibrary(string name)
        {
            Name = name;
        }

        /// <summary>The library's name: its file's name without extension ("AISC", "Eurocode").</summary>
        public string Name { get; private set; }

        /// <summary>The family names, in the order of the file.</summary>
        public IList<string> Families
        {
            get { return familyNames.AsReadOnly(); }
        }

        /// <summary>The items of the family; none for an unknown family or null.</summary>
        public IList<CrossSectionItem> GetItems(string family)
        {
            List<CrossSectionItem> items;
            if (family == null || !families.TryGetValue(family, out items))
                return new List<CrossSectionItem>();
            return items.AsReadOnly();
        }

        /// <summary>
        /// Adds the item to the family (a new family goes at the end).
        /// </summary>
        public void Add(string family, CrossSectionItem item)
        {
            List<CrossSectionItem> items;
            if (!families.TryGetValue(family, out items))
            {
                items = new List<CrossSectionItem>();
                families.Add(family, items);
                familyNames.Add(family);
            }
            items.Add(item);
        }

        /// <summary>
        /// Reads the library file. Each item becomes a cross-section item named after its family, with the item's name
        /// as its section name (as a recorded library profile is made again). A file that does not exist gives an
        /// empty library.
        /// </summary>
        public static CrossSectionLibrary Load(string path)
        {
            CrossSectionLibrary library = new CrossSectionLibrary(Path.GetFileNameWithoutExtension(path));
            if (!File.Exists(path))
                return library;

            XElement root = XDocument.Load(path).Root;
            foreach (XElement familyElement in root.Elements("Family"))
            {
                string family = (string)familyElement.Attribute("Name");
                if (string.IsNullOrEmpty(family))
                    continue;
                string familyType = (string)familyElement.Attribute("Type");
                foreach (XElement itemElement in familyElement.Elements("Item"))
                {
                    CrossSectionItem.eCrossSectionItemType itemType;
                    string type = (string)itemElement.Attribute("Type") ?? familyType;
                    if (!Enum.TryParse(type, true, out itemType))
                        itemType = CrossSectionItem.eCrossSectionItemType.Unknown;
                    CrossSectionItem item = CrossSectionItem.CreateItem(itemType, family, "W", "F", (string)itemElement.Attribute("Name"));
                    foreach (XElement dimension in itemElement.Elements("Dimension"))
                    {
                        string key = (string)dimension.Attribute("Key");
                        double value;
                        if (string.IsNullOrEmpty(key) ||
                            !double.TryParse((string)dimension.Attribute("Value"), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                            continue;
                        item.SetDimension(key, (string)dimension.Attribute("Label") ?? key, value);
                    }
                    library.Add(family, item);
                }
            }
            return library;
        }
    }
}
