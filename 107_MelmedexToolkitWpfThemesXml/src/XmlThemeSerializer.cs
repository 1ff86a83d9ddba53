using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Themes.Xml
{
    /// <summary>
    /// A class for serializing and deserializing Xml themes.
    /// </summary>
    public class XmlThemeSerializer
    {
        private static readonly XmlSerializer ThemeSerializer = new XmlSerializer(typeof(XmlTheme), typeof(XmlTheme).GetNestedTypes());

        /// <summary>
        /// Collect the Xml theme files in the given directory matching the given filter (using wildcards) and collect the data into data entries.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public IEnumerable<XmlTheme> Collect(string path, string filter)
        {
            // A missing directory gives an empty sequence and no exception.
            if (!Directory.Exists(path))
                yield break;

            // Files are read lazily as the caller enumerates. An entry is null for a file that is
            // not a theme document.
            foreach (string file in Directory.GetFiles(path, filter))
                yield return FromFile(file);
        }

        /// <summary>
        /// Load a theme from file.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public XmlTheme FromFile(string path)
        {
            string xml = File.ReadAllText(path);
            return Deserialize(xml);
        }

        /// <summary>
        /// Deserialize theme data from an Xml string.
        /// </summary>
        /// <param name="xml">The Xml in string format</param>
        /// <returns></returns>
        public XmlTheme Deserialize(string xml)
        {
            // Stays null when the root element does not match XmlTheme. Callers must handle a null
            // theme.
            XmlTheme theme = default;
            // Nested types are passed as extra types so the serializer knows the entry classes
            // declared inside XmlTheme.
            XmlSerializer serializer = ThemeSerializer;
            using (XmlTextReader reader = new XmlTextReader(new StringReader(xml)))
            {
                // DTDs and external resolution are turned off, so a theme file cannot pull in
                // outside entities or files.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;

                if (serializer.CanDeserialize(reader))
                    theme = (XmlTheme)serializer.Deserialize(reader);
            }
            return theme;
        }

        /// <summary>
        /// Serialize the theme into Xml string format.
        /// </summary>
        /// <param name="theme">The Xml theme data</param>
        /// <returns></returns>
        public string Serialize(XmlTheme theme)
        {
            StringBuilder builder = new StringBuilder();
            XmlSerializer serializer = ThemeSerializer;
            // StringWriter reports UTF-16, so the XML declaration says utf-16 even when the text
            // is later saved in another encoding.
            using (StringWriter writer = new StringWriter(builder))
            {
                serializer.Serialize(writer, theme);
            }
            return builder.ToString();
        }
    }
}
