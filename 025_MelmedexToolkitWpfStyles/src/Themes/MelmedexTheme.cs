namespace Melmedex.Toolkit.Wpf.Styles.Themes
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    using Melmedex.Toolkit.Common.Themes;
    using Melmedex.Toolkit.Common.Themes.Xml;
    using Melmedex.Toolkit.Wpf.Controls;
    using Melmedex.Toolkit.Wpf.Images;
    using Melmedex.Toolkit.Wpf.Images.Dynamic;
    using Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
    using Melmedex.Toolkit.Wpf.Styles.Themes.Xml;
    using Melmedex.Toolkit.Wpf.Themes.Xml;

    /// <summary>
    /// Defines the <see cref="MelmedexTheme" /> <see langword="static class" />.
    /// </summary>
    public static class MelmedexTheme
    {
        /// <summary>
        /// Identifier for MelmedexTheme usage for <see langword="static"/> resource lookup.
        /// </summary>
        public const string ThemeResourceKeyIdentifier = "MelmedexToolkitSuppliedThemeDictionary";

        /// <summary>
        /// Identifier for MelmedexImages usage for <see langword="static"/> resource lookup.
        /// </summary>
        public const string ImageResourceKeyIdentifier = "MelmedexToolkitSuppliedImageDictionary";

        /// <summary>
        /// Defines the supported XML theme file filter.
        /// </summary>
        private const string XmlThemeFileFilter = "*.xml";

        /// <summary>
        /// Defines the <see cref="_xmlThemes"/> dictionary.
        /// </summary>
        private static readonly Dictionary<ComponentResourceKey, XmlTheme> _xmlThemes;

        /// <summary>
        /// Defines the <see cref="XmlThemeSerializer"/> instance.
        /// </summary>
        private static readonly XmlThemeSerializer _serializer = new XmlThemeSerializer();

        /// <summary>
        /// Defines the elements to which a theme was attached.
        /// </summary>
        private static readonly HashSet<FrameworkElement> _elements = new HashSet<FrameworkElement>();

        /// <summary>
        /// Defines the collection of component resource keys.
        /// <para>
        /// These are identifiers for all <see langword="static"/> variables with <see cref="ComponentResourceKey"/> type.
        /// </para>
        /// </summary>
        private static readonly IEnumerable<ComponentResourceKey> _keys = GetResourceKeys();

        /// <summary>
        /// Defines the <see cref="_themes"/> field.
        /// </summary>
        private static readonly ResourceDictionary _themes;

        /// <summary>
        /// Defines the <see cref="ThemeKeyProperty"/> field.
        /// </summary>
        public static readonly DependencyProperty ThemeKeyProperty =
            DependencyProperty.RegisterAttached("ThemeKey", typeof(ComponentResourceKey), typeof(MelmedexTheme), new PropertyMetadata(null, ThemeKeyPropertyChanged));

        /// <summary>
        /// Defines the <see cref="XmlThemeKeyProperty"/> field.
        /// </summary>
        public static readonly DependencyProperty XmlThemeKeyProperty =
            DependencyProperty.RegisterAttached("XmlThemeKey", typeof(string), typeof(MelmedexTheme), new PropertyMetadata(null, XmlThemeKeyPropertyChanged));

        /// <summary>
        /// Defines the <see cref="InheritedThemeKeyPropertyKey"/> field.
        /// </summary>
        private static readonly DependencyPropertyKey InheritedThemeKeyPropertyKey =
            DependencyProperty.RegisterAttachedReadOnly("InheritedThemeKey", typeof(ComponentResourceKey), typeof(MelmedexTheme), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Defines the <see cref="InheritedThemeKeyProperty"/> field.
        /// </summary>
        public static readonly DependencyProperty InheritedThemeKeyProperty =
            InheritedThemeKeyPropertyKey.DependencyProperty;

        /// <summary>
        /// Defines the <see cref="XmlThemeFolderPathProperty"/> field.
        /// </summary>
        public static readonly DependencyProperty XmlThemeFolderPathProperty =
            DependencyProperty.RegisterAttached("XmlThemeFolderPath", typeof(string), typeof(MelmedexTheme), new PropertyMetadata(null, XmlThemeFolderPathPropertyChanged));

        /// <summary>
        /// Defines the <see cref="ThemeSourceElementProperty"/> field.
        /// </summary>
        public static readonly DependencyProperty ThemeSourceElementProperty =
            DependencyProperty.RegisterAttached("ThemeSourceElement", typeof(FrameworkElement), typeof(MelmedexTheme), new PropertyMetadata(null, ThemeSourceElementPropertyChanged));

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexTheme"/> class.
        /// </summary>
        static MelmedexTheme()
        {
            // Runs after the field initializers, so _keys is already filled when GetThemes reads
            // it. _xmlThemes must be set before _themes because GetThemes walks it. ToDictionary
            // throws ArgumentException if two embedded themes resolve to the same key.
            _xmlThemes = EmbeddedThemes.Themes.ToDictionary(t => GetThemeKey(t), t => t);
            _themes = GetThemes();
        }

        /// <summary>
        /// Defines the event for which the <see cref="FrameworkElement"/> themes fire when they are changed.
        /// </summary>
        public static event EventHandler ThemeChanged;

        /// <summary>
        /// Defines the event for which the <see cref="FrameworkElement"/> theme key fires when it is added.
        /// </summary>
        public static event EventHandler ThemeAdded;

        /// <summary>
        /// Gets the supported XML themes.
        /// </summary>
        public static Dictionary<ComponentResourceKey, XmlTheme> XmlThemes => _xmlThemes;

        /// <summary>
        /// Gets the list of keys that identify the exposed resources for theming.
        /// </summary>
        public static IEnumerable<ComponentResourceKey> VariableKeys => _keys;

        /// <summary>
        /// Gets all unique keys for changing themes.
        /// </summary>
        public static IEnumerable<ComponentResourceKey> ThemeKeys =>
            new HashSet<ComponentResourceKey>(typeof(ThemeKeys).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.FieldType == typeof(ComponentResourceKey)).Select(f => f.GetValue(null)).Cast<ComponentResourceKey>()
            .Concat(_xmlThemes.Select(t => t.Key)));

        /// <summary>
        /// Gets the folder path from which XML themes are collected.
        /// </summary>
        public static string GetXmlThemeFolderPath(DependencyObject obj)
        {
            return (string)obj.GetValue(XmlThemeFolderPathProperty);
        }

        /// <summary>
        /// Sets the collection of supported themes at the <see cref="FrameworkElement"/> level.
        /// </summary>
        /// <param name="obj">
        /// The element on which the value is set.
        /// </param>
        /// <param name="value">
        /// The theme path to use for the element.
        /// </param>
        public static void SetXmlThemeFolderPath(DependencyObject obj, string value)
        {
            obj.SetValue(XmlThemeFolderPathProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="ComponentResourceKey"/> used to access color values related to themes.
        /// </summary>
        /// <param name="obj">
        /// An object representing the current context.
        /// </param>
        /// <returns>
        /// An object of type <see cref="ComponentResourceKey"/>.
        /// </returns>
        public static ComponentResourceKey GetThemeKey(DependencyObject obj)
        {
            return (ComponentResourceKey)obj.GetValue(ThemeKeyProperty);
        }

        /// <summary>
        /// Sets the theme on the element using a <see cref="ComponentResourceKey"/>.
        /// </summary>
        /// <param name="obj">
        /// The element on which the value is set.
        /// </param>
        /// <param name="value">
        /// THe theme key to use.
        /// </param>
        public static void SetThemeKey(DependencyObject obj, ComponentResourceKey value)
        {
            obj.SetValue(ThemeKeyProperty, value);
        }

        /// <summary>
        /// Returns a <see cref="ComponentResourceKey"/> used to access the parent's <see cref="ComponentResourceKey"/>.
        /// </summary>
        /// <param name="obj">
        /// An object representing the current context.
        /// </param>
        /// <returns>
        /// An object of type <see cref="ComponentResourceKey"/>.
        /// </returns>
        public static ComponentResourceKey GetInheritedThemeKey(DependencyObject obj)
        {
            return (ComponentResourceKey)obj.GetValue(InheritedThemeKeyProperty);
        }

        /// <summary>
        /// Gets a key for the XML theme attached to the object.
        /// </summary>
        public static string GetXmlThemeKey(DependencyObject obj)
        {
            return (string)obj.GetValue(XmlThemeKeyProperty);
        }

        /// <summary>
        /// Sets a key for an XML theme by its internal key.
        /// </summary>
        public static void SetXmlThemeKey(DependencyObject obj, string value)
        {
            obj.SetValue(XmlThemeKeyProperty, value);
        }

        /// <summary>
        /// Returns the <see cref="FrameworkElement"/> that defined the theme for an ancestral object.
        /// </summary>
        /// <param name="obj">
        /// An object representing the current context.
        /// </param>
        /// <returns>
        /// An object of type <see cref="FrameworkElement"/>.
        /// </returns>
        public static FrameworkElement GetThemeSourceElement(DependencyObject obj)
        {
            return (FrameworkElement)obj.GetValue(ThemeSourceElementProperty);
        }

        /// <summary>
        /// Sets the <see cref="FrameworkElement"/> that defines the theme for all children.
        /// </summary>
        /// <param name="obj">
        /// An object representing the current context.
        /// </param>
        /// <param name="value">
        /// An object representing the value being set.
        /// </param>
        public static void SetThemeSourceElement(DependencyObject obj, FrameworkElement value)
        {
            obj.SetValue(ThemeSourceElementProperty, value);
        }

        /// <summary>
        /// Handles the <see cref="FrameworkElement"/> folder path property changed for a theme.
        /// </summary>
        /// <param name="d">
        /// The parameter is not used.
        /// </param>
        /// <param name="e">
        /// The new value for the <see cref="FrameworkElement"/> folder path.
        /// </param>
        private static void XmlThemeFolderPathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null or empty path is ignored. The element is unused; collected themes go into the
            // shared catalogue and stay there when the path changes.
            if (e.NewValue is string folder && (!string.IsNullOrEmpty(folder)))
            {
                foreach (var theme in _serializer.Collect(folder, XmlThemeFileFilter))
                {
                    // The indexer replaces an existing theme with the same key instead of
                    // throwing, so a file can override an embedded theme of the same id. Both
                    // _xmlThemes and _themes are written here.
                    _xmlThemes[GetThemeKey(theme)] = theme;
                    AddTheme(theme, _themes);
                }
            }
        }

        /// <summary>
        /// Sets a theme for an element given an XML theme key value.
        /// </summary>
        /// <param name="d">
        /// The element to theme.
        /// </param>
        /// <param name="e">
        /// The event data holding the XML theme key.
        /// </param>
        private static void XmlThemeKeyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Matches on ResourceId against the string value; the first match in dictionary order
            // wins. Setting the property back to null clears the element's theme key.
            if (e.NewValue == null)
            {
                SetThemeKey(d, null);
                return;
            }

            var theme = _xmlThemes.Values.FirstOrDefault(t => GetThemeKey(t).ResourceId.Equals(e.NewValue));

            if (theme == default)
            {
                throw new InvalidOperationException($"Theme not found: {e.NewValue}");
            }

            // Setting ThemeKey raises ThemeKeyPropertyChanged, which applies the resources and
            // fires ThemeChanged.
            SetThemeKey(d, GetThemeKey(theme));
        }

        /// <summary>
        /// Handles the <see cref="FrameworkElement"/> theme source element property changed for a theme.
        /// </summary>
        /// <param name="d">
        /// The element whose theme source changed.
        /// </param>
        /// <param name="e">
        /// The new value for the <see cref="FrameworkElement"/> theme source.
        /// </param>
        private static void ThemeSourceElementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Objects that are not FrameworkElements have no Resources and are ignored.
            if (d is FrameworkElement element)
            {
                Collection<ResourceDictionary> merged = element.Resources.MergedDictionaries;
                FrameworkElement source = GetThemeSourceElement(d);

                // A null source leaves the element's merged dictionaries and inherited key as they
                // were.
                if (source != null)
                {
                    // TryFindResource walks up from the source through its ancestors and
                    // application resources, so a source that itself took its theme from above
                    // still yields a dictionary.
                    RemoveOldTheme(element.Resources, merged, ThemeResourceKeyIdentifier);
                    RemoveOldTheme(element.Resources, merged, ImageResourceKeyIdentifier);

                    if (source.TryFindResource(ImageResourceKeyIdentifier) is ResourceDictionary image)
                    {
                        element.Resources[ImageResourceKeyIdentifier] = image;
                        merged.Add(image);
                    }

                    if (source.TryFindResource(ThemeResourceKeyIdentifier) is ResourceDictionary theme)
                    {
                        element.Resources[ThemeResourceKeyIdentifier] = theme;
                        merged.Add(theme);
                    }

                    // Copies the source's key to this element and, through the Inherits option, to
                    // its descendants. The element is not put in _elements, so AddTheme does not
                    // refresh it.
                    element.SetValue(InheritedThemeKeyPropertyKey, GetInheritedThemeKey(source));
                }
            }
        }

        /// <summary>
        /// Sets the theme resources.
        /// </summary>
        /// <param name="dependencyObject">
        /// The dependency object.
        /// </param>
        /// <param name="args">
        /// The event arguments.
        /// </param>
        private static void ThemeKeyPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
        {
            if (dependencyObject is FrameworkElement element)
            {
                UpdateThemeKeyValue(element, (ComponentResourceKey)args.NewValue);
            }

            // Raised for any object whose key changes, including ones that are not
            // FrameworkElements, with a null sender.
            ThemeChanged?.Invoke(null, new EventArgs());
        }

        /// <summary>
        /// Reinitializes the element's theme using the given key value.
        /// </summary>
        /// <param name="element">
        /// The element whose theme need to be updated.
        /// </param>
        /// <param name="key">
        /// The key defining the theme.
        /// </param>
        private static void UpdateThemeKeyValue(FrameworkElement element, ComponentResourceKey key)
        {
            ResourceDictionary resources = element.Resources;

            // Removed first and re-added only when a theme was applied, so _elements holds just
            // the elements that currently carry a theme. The set keeps strong references to those
            // elements.
            _elements.Remove(element);

            if (SetThemeResources(resources, key))
            {
                _elements.Add(element);
            }

            element.InvalidateVisual();
            // Set even when no theme was applied, so descendants inherit a null or unknown key as
            // given.
            element.SetValue(InheritedThemeKeyPropertyKey, key);
        }

        /// <summary>
        /// Sets the theme for a given element with a given resource dictionary.
        /// </summary>
        /// <param name="resources">
        /// The resource dictionary to set the theme (i.e., color, thickness, font size) for the given element.
        /// </param>
        /// <param name="key">
        /// The theme to apply.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if a theme is applied; <see langword="false"/> otherwise.
        /// </returns>
        public static bool SetThemeResources(ResourceDictionary resources, ComponentResourceKey key)
        {
            var result = false;
            // A new image dictionary per call, so no two elements share one through this method.
            var images = new DynamicImages();
            var merged = resources.MergedDictionaries;

            // Both old dictionaries are unmerged before the key is checked, so a null or unknown
            // key leaves the element with no theme and makes this method return false.
            RemoveOldTheme(resources, merged, ThemeResourceKeyIdentifier);
            RemoveOldTheme(resources, merged, ImageResourceKeyIdentifier);

            // The type pattern rejects a null key. The ResourceDictionary indexer yields null for
            // a key it lacks, so an unknown key fails the second test rather than throwing.
            if (key is ComponentResourceKey subKey && _themes[subKey] is ResourceDictionary newTheme)
            {
                result = true;
                // Storing each dictionary under its identifier is what lets RemoveOldTheme find it
                // again and lets ThemeSourceElementPropertyChanged locate it with TryFindResource.
                resources[ThemeResourceKeyIdentifier] = newTheme;
                resources[ImageResourceKeyIdentifier] = images;
                // The theme is merged before the images; WPF searches merged dictionaries from
                // last to first, so an image entry wins over a theme entry with the same key.
                merged.Add(newTheme);
                merged.Add(images);
            }

            return result;
        }

        /// <summary>
        /// Removes an old theme from the list of available resources for a given element.
        /// </summary>
        /// <param name="resources">
        /// The resource dictionary to set the theme (i.e., color, thickness, font size) for the given element.
        /// </param>
        /// <param name="merged">
        /// A collection of merged resource dictionaries.
        /// </param>
        /// <param name="identifier">
        /// The <see langword="static"/> variable name for the theme or image dictionary.
        /// </param>
        private static void RemoveOldTheme(ResourceDictionary resources, Collection<ResourceDictionary> merged, string identifier)
        {
            // The identifier entry itself stays in the resources; SetThemeResources overwrites it
            // when a new theme is applied.
            if (resources.Contains(identifier))
            {
                var oldTheme = resources[identifier] as ResourceDictionary;
                merged.Remove(oldTheme);
            }
        }

        /// <summary>
        /// Serializes the current set of embedded XML themes to <see cref="ResourceDictionary"/> objects.
        /// </summary>
        /// <returns>
        /// A <see cref="ResourceDictionary"/> where each key has an associated value that defines a theme.
        /// </returns>
        private static ResourceDictionary GetThemes()
        {
            var serialized = new Themes();

            foreach (var key in _xmlThemes.Keys)
            {
                var theme = _xmlThemes[key];
                AddTheme(theme, serialized);
            }

            return serialized;
        }

        /// <summary>
        /// Adds one theme to a set of themes using a given key and theme colors.
        /// </summary>
        /// <param name="theme">
        /// The specification of the theme to use.
        /// </param>
        /// <param name="resources">
        /// The resource dictionary.
        /// </param>
        private static void AddTheme(XmlTheme theme, ResourceDictionary resources)
        {
            // A new reader per theme, given the full set of variable keys it may fill.
            var serializer = new XmlThemeReader(new Theme(), _keys);
            serializer.Read(theme);
            // An existing entry for the same key is replaced.
            resources[GetThemeKey(theme)] = serializer.Resources;

            if (!string.IsNullOrEmpty(serializer.Output))
            {
                // Reader messages go to the console only; they do not stop the theme from being
                // added.
                Console.WriteLine(serializer.Output);
            }
        }

        /// <summary>
        /// Adds a theme to the collection of themes and refreshes the active elements.
        /// </summary>
        /// <param name="theme">
        /// The theme to add.
        /// </param>
        /// <returns>
        /// The component resource key that identifies the theme.
        /// </returns>
        public static ComponentResourceKey AddTheme(XmlTheme theme)
        {
            // Both the XML catalogue and the resource dictionaries are updated, replacing any
            // theme with the same key.
            var result = GetThemeKey(theme);
            _xmlThemes[result] = theme;
            AddTheme(theme, _themes);

            // Copied to an array first because UpdateThemeKeyValue removes and re-adds each
            // element in _elements, and changing a HashSet while enumerating it throws
            // InvalidOperationException.
            foreach (var element in _elements.ToArray())
            {
                // Each tracked element is reapplied with its own key, so elements using the
                // replaced theme pick up the new dictionary. ThemeChanged is not raised by this
                // path.
                UpdateThemeKeyValue(element, GetThemeKey(element));
            }

            ThemeAdded?.Invoke(null, new EventArgs());
            return result;
        }

        /// <summary>
        /// Gets the theme key given a specific XML theme.
        /// </summary>
        /// <param name="theme">
        /// The theme of interest.
        /// </param>
        /// <returns>
        /// The associated <see cref="ComponentResourceKey"/>.
        /// </returns>
        private static ComponentResourceKey GetThemeKey(XmlTheme theme)
        {
            // A theme whose id matches a predefined ThemeKeys field reuses that field's key;
            // otherwise a new key is built. ComponentResourceKey compares by type and ResourceId,
            // so two keys built from the same theme.key are equal and hit the same dictionary
            // entry.
            return new HashSet<ComponentResourceKey>(typeof(ThemeKeys).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Where(f => f.FieldType == typeof(ComponentResourceKey)).Select(f => f.GetValue(null)).Cast<ComponentResourceKey>())
            .FirstOrDefault(k => k.ResourceId.Equals(theme.key)) ?? new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), theme.key);
        }

        /// <summary>
        /// Gets the collection of variable keys.
        /// </summary>
        /// <returns>
        /// A collection of <see cref="ComponentResourceKey"/> objects.
        /// </returns>
        private static IEnumerable<ComponentResourceKey> GetResourceKeys()
        {
            var classes = new List<FieldInfo>();
            classes.AddRange(typeof(ThicknessKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            classes.AddRange(typeof(ColorKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            classes.AddRange(typeof(BrushKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            classes.AddRange(typeof(FontFamilyKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            classes.AddRange(typeof(CornerRadiusKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            classes.AddRange(typeof(LengthKeys).GetFields(BindingFlags.Static | BindingFlags.Public));
            // The HashSet drops duplicate keys across the six classes; fields of any other type
            // are skipped.
            return new HashSet<ComponentResourceKey>(classes.Where(f => f.FieldType == typeof(ComponentResourceKey)).Select(f => f.GetValue(null)).Cast<ComponentResourceKey>());
        }
    }
}
