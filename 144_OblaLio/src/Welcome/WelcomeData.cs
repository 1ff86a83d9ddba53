/*
 * XML-serializable model of a welcome window: version, update flag, categories of items, window
 * appearance, title and header, with lookups by name. FromString and FromFile each build a
 * serializer, attach handlers that do nothing for unknown attributes, elements and nodes, and
 * parse through XmlNoNamespaceWriter. Any exception makes them return null, so callers must check
 * the result. The lookups compare names with case-sensitive ordinal equality and return the first
 * match or null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Welcome
{
    [Serializable]
    public class WelcomeData
    {
        /// <summary>
        /// Stored as given; nothing in this class compares or checks it.
        /// </summary>
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public bool Update
        {
            get { return update; }
            set { update = value; }
        }

        public List<Category> Categories
        {
            get { return categories; }
            set { categories = value; }
        }

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; }
        }

        public string WindowTitle
        {
            get { return windowTitle; }
            set { windowTitle = value; }
        }

        public string WindowHeader
        {
            get { return windowHeader; }
            set { windowHeader = value; }
        }

        int version;
        /// <summary>
        /// Update is true unless the loaded data or a caller sets it otherwise.
        /// </summary>
        bool update = true;
        /// <summary>
        /// Must be set before FindCategory or FindItem is called, since both iterate it.
        /// </summary>
        List<Category> categories;
        Appearance appearance;
        string windowTitle;
        string windowHeader;

        public Category FindCategory(string categoryName)
        {
            foreach (Category category in categories)
            {
                if (category.Name == categoryName)
                    return category;
            }
            return null;
        }

        public Item FindItem(string categoryName, string itemName)
        {
            // Stops at the first category with a matching name even if that category's item lookup
            // returns null; later categories with the same name are not searched.
            foreach (Category category in categories)
            {
                if (category.Name == categoryName)
                    return category.FindItem(itemName);
            }
            return null;
        }

        public static WelcomeData FromString(string str)
        {
            try
            {
                XmlSerializer<WelcomeData> serializer = new XmlSerializer<WelcomeData>();
                // The attached handlers are empty, so unknown content is skipped without being
                // reported.
                serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
                serializer.UnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
                serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                WelcomeData data = XmlNoNamespaceWriter.FromXmlString(str, serializer);
                return data;
            }
            catch (Exception)
            {
                // Any failure during parsing gives null instead of an exception, so bad data and
                // an empty result cannot be told apart.
                return null;
            }
        }

        public static WelcomeData FromFile(string filename)
        {
            try
            {
                XmlSerializer<WelcomeData> serializer = new XmlSerializer<WelcomeData>();
                // Same setup as FromString, so files and strings are parsed under the same rules.
                serializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
                serializer.UnknownElement += new XmlElementEventHandler(serializer_UnknownElement);
                serializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
                WelcomeData data = XmlNoNamespaceWriter.FromXmlFile(filename, serializer);
                return data;
            }
            catch (Exception)
            {
                // A missing, unreadable or malformed file also gives null.
                return null;
            }
        }

        static void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
        }

        static void serializer_UnknownElement(object sender, XmlElementEventArgs e)
        {
        }

        static void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
        }
    }

    [Serializable]
    public class Item
    {
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; }
        }

        public string Image
        {
            get { return image; }
            set { image = value; }
        }

        public string DocumentPath
        {
            get { return documentPath; }
            set { documentPath = value; }
        }

        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        public string HelpId
        {
            get { return helpId; }
            set { helpId = value; }
        }

        public string Languages
        {
            get { return languages; }
            set { languages = value; }
        }

        string name;
        string label;
        string tooltip;
        string image;
        string documentPath;
        string link;
        string helpId;
        /// <summary>
        /// Unlike the other fields, Languages has a default, "*", which stays unless the data sets
        /// it.
        /// </summary>
        string languages = "*";
    }

    [Serializable]
    public class Category
    {
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Must be set before FindItem is called, since FindItem iterates it.
        /// </summary>
        public Item[] Items
        {
            get { return items; }
            set { items = value; }
        }

        string name;
        string label;
        Item[] items;

        public Item FindItem(string name)
        {
            // Returns the first item whose name matches exactly, or null when there is none.
            foreach (Item item in items)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }
    }

    [Serializable]
    public class Appearance
    {
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public bool DpiSensitive
        {
            get { return dpiSensitive; }
            set { dpiSensitive = value; }
        }

        int width;
        int height;
        bool dpiSensitive;
    }
}
