/*
 * Loads the toolkit's built-in themes from XML resources embedded in this assembly. The static
 * constructor names three resources and builds a query that reads each one as text and
 * deserializes it into an XmlTheme.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Melmedex.Toolkit.Common.Themes.Xml;
using Melmedex.Toolkit.Wpf.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes
{
    /// <summary>
    /// Manages the embedded themes provided with the toolkit.
    /// </summary>
    public static class EmbeddedThemes
    {
        private static readonly IEnumerable<XmlTheme> _themes;
        private static readonly XmlThemeSerializer _serializer;
        private static readonly string[] _files;

        static EmbeddedThemes()
        {
            _serializer = new XmlThemeSerializer();

            _files = new []{ 
                "Melmedex.Toolkit.Wpf.Styles.Themes.Melmedex2018Dark.xml",
                "Melmedex.Toolkit.Wpf.Styles.Themes.Melmedex2018Medium.xml",
                "Melmedex.Toolkit.Wpf.Styles.Themes.Melmedex2018Light.xml"
            };

            // Select is deferred, so each enumeration of Themes rereads and re-deserializes all
            // three resources and yields new XmlTheme objects.
            _themes = _files.Select(f => _serializer.Deserialize(GetEmbeddedResource(f)));
        }

        /// <summary>
        /// Gets the available themes.
        /// </summary>
        public static IEnumerable<XmlTheme> Themes => _themes;

        /// <summary>
        /// Path must be the full manifest resource name, including its namespace prefix.
        /// </summary>
        private static string GetEmbeddedResource(string path)
        {
            var assembly = Assembly.GetAssembly(typeof(EmbeddedThemes));

            // An unknown name yields a null stream, and StreamReader then throws
            // ArgumentNullException.
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(path)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
