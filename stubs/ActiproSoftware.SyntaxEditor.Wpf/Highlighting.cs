// Stand-in for the WPF syntax editor's highlighting: styles (brushes, font) registered per classification type in
// an ambient registry, which can also import styles from an XML stream.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Languages.Python.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
    public interface IHighlightingStyle
    {
        string Key { get; set; }
        Brush Foreground { get; set; }
        Brush Background { get; set; }
        string FontFamilyName { get; set; }
    }

    public interface IHighlightingStyleRegistry
    {
        IEnumerable<IClassificationType> ClassificationTypes { get; }
        IEnumerable<IHighlightingStyle> HighlightingStyles { get; }
        IHighlightingStyle this[IClassificationType classificationType] { get; }
        void Register(IClassificationType classificationType, IHighlightingStyle style);
        void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting);
        bool Unregister(IClassificationType classificationType);
        void ImportHighlightingStyles(Stream stream);
    }

    public static class AmbientHighlightingStyleRegistry
    {
        static AmbientHighlightingStyleRegistry()
        {
            PythonClassificationTypeProvider.Registered = t => Instance.Register(t, new HighlightingStyle(Brushes.Black));
        }

        public static IHighlightingStyleRegistry Instance { get; set; } = new HighlightingStyleRegistry();
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
    using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;

    public class HighlightingStyle : IHighlightingStyle
    {
        public HighlightingStyle() { }

        public HighlightingStyle(Brush foreground) : this(foreground, null) { }

        public HighlightingStyle(Brush foreground, Brush background)
        {
            Foreground = foreground;
            Background = background;
        }

        public string Key { get; set; }
        public Brush Foreground { get; set; }
        public Brush Background { get; set; }
        public string FontFamilyName { get; set; }
    }

    public class HighlightingStyleRegistry : IHighlightingStyleRegistry
    {
        private readonly List<KeyValuePair<IClassificationType, IHighlightingStyle>> _styles = new List<KeyValuePair<IClassificationType, IHighlightingStyle>>();

        public IEnumerable<IClassificationType> ClassificationTypes => _styles.Select(p => p.Key).ToList();
        public IEnumerable<IHighlightingStyle> HighlightingStyles => _styles.Select(p => p.Value).ToList();

        public IHighlightingStyle this[IClassificationType classificationType] =>
            _styles.FirstOrDefault(p => p.Key.Key == classificationType?.Key).Value;

        public void Register(IClassificationType classificationType, IHighlightingStyle style) => Register(classificationType, style, false);

        /// <summary>A type already registered keeps its style unless overwriteExisting.</summary>
        public void Register(IClassificationType classificationType, IHighlightingStyle style, bool overwriteExisting)
        {
            if (classificationType == null || style == null) return;
            var index = _styles.FindIndex(p => p.Key.Key == classificationType.Key);
            if (index >= 0 && !overwriteExisting) return;
            if (style.Key == null) style.Key = classificationType.Key;
            var pair = new KeyValuePair<IClassificationType, IHighlightingStyle>(classificationType, style);
            if (index >= 0) _styles[index] = pair;
            else _styles.Add(pair);
        }

        public bool Unregister(IClassificationType classificationType) =>
            classificationType != null && _styles.RemoveAll(p => p.Key.Key == classificationType.Key) > 0;

        /// <summary>Reads elements that carry a Key attribute and Foreground/Background colours, and registers their styles.</summary>
        public void ImportHighlightingStyles(Stream stream)
        {
            var converter = new BrushConverter();
            foreach (var element in XDocument.Load(stream).Descendants())
            {
                var key = (string)element.Attribute("Key");
                if (string.IsNullOrEmpty(key)) continue;
                var style = new HighlightingStyle
                {
                    Foreground = Brush(converter, (string)element.Attribute("Foreground")),
                    Background = Brush(converter, (string)element.Attribute("Background")),
                    FontFamilyName = (string)element.Attribute("FontFamilyName")
                };
                Register(new ClassificationType(key), style, true);
            }
        }

        private static Brush Brush(BrushConverter converter, string value) =>
            string.IsNullOrEmpty(value) ? null : (Brush)converter.ConvertFromString(value);
    }
}
