using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;
using Melmedex.Toolkit.Common.Extensions.Attributes;
using Melmedex.Toolkit.Wpf.Extensions.Attributes;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Provides information about the existing images associated with the icon toolkit.
    /// </summary>
    public static class ImageDoc
    {
        private static readonly Size _defaultIconSize = new(28, 28);
        private static readonly Point _defaultIconHotspot = new(0, 0);
        private static readonly ImageCategory _defaultImageCategory = ImageCategory.ToolbarMenu;
        /// <summary>
        /// Stays null when the XML documentation file is missing, and then every summary lookup
        /// returns null.
        /// </summary>
        private static readonly XmlDocument _document;
        private static readonly Type _type;
        private static readonly Type _type2;
        /// <summary>
        /// The format matches member names in the compiler's XML documentation, where fields are
        /// prefixed with F: and the full type name.
        /// </summary>
        private const string _format = "F:{0}.{1}";
        private const string _query = "//member[@name='{0}']/summary";

        /// <summary>
        /// The documentation file is read once, from beside the assembly that defines ImageKeys.
        /// </summary>
        static ImageDoc()
        {
            _type = typeof(ImageKeys);
            _type2 = typeof(StackedImageKeys);
            string xmlPath = Path.ChangeExtension(_type.Assembly.Location, "xml");

            if (File.Exists(xmlPath))
            {
                _document = new XmlDocument();
                _document.Load(xmlPath);
            }
        }

        /// <summary>
        /// Gets all known keys.
        /// </summary>
        /// <returns>Ordered list of all known image key names.</returns>
        public static IEnumerable<string> GetKeys()
        {
            // Every public static field of ImageKeys must hold a string, or the Cast throws during
            // enumeration.
            return typeof(ImageKeys)
                .GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => f.GetValue(null))
                .Cast<string>()
                .OrderBy(x => x);
        }

        /// <summary>
        /// Gets the summary of the specified image key.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns>Summary of the specified key.</returns>
        public static string GetSummary(string key)
        {
            // A key that is not a field of ImageKeys gives a null field, and the next line throws.
            var field = _type.GetField(key);
            var name = string.Format(_format, field.DeclaringType.FullName, field.Name);
            var path = string.Format(_query, name);

            // The key is inserted into the XPath unescaped, so a key containing a quote breaks the
            // query.
            var node = _document?.DocumentElement.SelectSingleNode(path);
            return node?.InnerText.Trim();
        }

        /// <summary>
        /// Gets the summary of the specified image key.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns>Summary of the specified key.</returns>
        public static string GetSummaryStacked(string key)
        {
            // StackedImageKeys is checked first and ImageKeys second, so a name defined in both
            // uses the stacked summary.
            var field = _type2.GetField(key);
            if (field == null)
            {
                field = _type.GetField(key);
                if (field == null)
                    return "Example summary";
            }
            var name = string.Format(_format, field.DeclaringType.FullName, field.Name);
            var path = string.Format(_query, name);

            var node = _document?.DocumentElement.SelectSingleNode(path);
            return node?.InnerText.Trim();
        }

        /// <summary>
        /// Gets the size of the icon associated with this key as defined through the <see cref="CursorSizeAttribute"/>.
        /// If no <see cref="CursorSizeAttribute"/> is found, a default value is returned.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns>Default or preferred size of the icon for display.</returns>
        public static Size GetCursorSize(string key)
        {
            // An unknown key gives a null field and throws here; the same holds for the other
            // attribute lookups below.
            if (_type.GetField(key)
                .GetCustomAttributes(typeof(CursorSizeAttribute), true).FirstOrDefault() is CursorSizeAttribute attribute)
            {
                return new Size(attribute.Size.Width, attribute.Size.Height);
            }
            return _defaultIconSize;
        }

        /// <summary>
        /// Gets the hotspot of the icon associated with this key as defined through the <see cref="CursorHotspotAttribute"/>. 
        /// If no <see cref="CursorHotspotAttribute"/> is found, a default value is returned.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns>Default or preferred hotspot of the icon for display.</returns>
        public static Point GetCursorHotspot(string key)
        {
            if (_type.GetField(key)
                .GetCustomAttributes(typeof(CursorHotspotAttribute), true).FirstOrDefault() is CursorHotspotAttribute attribute)
            {
                return new Point(attribute.Point.X, attribute.Point.Y);
            }
            return _defaultIconHotspot;
        }

        /// <summary>
        /// Gets the keyword list of the icon associated with this key as defined through the <see cref="KeywordsAttribute"/>. 
        /// If no <see cref="KeywordsAttribute"/> is found, an empty list is returned.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns>List of keywords associated with this key.</returns>
        public static IEnumerable<string> GetKeywords(string key)
        {
            if (_type.GetField(key)
                .GetCustomAttributes(typeof(KeywordsAttribute), true).FirstOrDefault() is KeywordsAttribute attribute)
            {
                return attribute.Keywords;
            }
            // A new empty array keeps the result non-null for callers that enumerate it.
            return new string[] { };
        }

        /// <summary>
        /// Gets the image category as defined through the <see cref="ImageCategoryAttribute"/>. 
        /// If no <see cref="ImageCategoryAttribute"/> is found, a default value is returned.
        /// </summary>
        /// <param name="key">Key to look up.</param>
        /// <returns><see cref="ImageCategory"/> of this key.</returns>
        public static ImageCategory GetImageCategory(string key)
        {
            if (_type.GetField(key)
                .GetCustomAttributes(typeof(ImageCategoryAttribute), true).FirstOrDefault() is ImageCategoryAttribute attribute)
            {
                return attribute.ImageCategory;
            }
            return _defaultImageCategory;
        }
    }
}
