using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extensions for the <see cref="System.Windows.Media.FontFamily"/> class.
    /// </summary>
    public static class FontFamilyExtensions
    {
        /// <summary>
        /// Gets the available typefaces in a <see cref="System.Windows.Media.FontFamily"/> in the current culture.
        /// </summary>
        /// <param name="family">Origin <see cref="System.Windows.Media.FontFamily"/>.</param>
        /// <returns><see cref="IEnumerable{FontFamily}"/> containing in available typefaces in the current culture.</returns>
        public static IEnumerable<FontFamily> GetTypefaceFamilies(this FontFamily family) =>
            family.GetTypefaceFamilies(CultureInfo.CurrentCulture);

        /// <summary>
        /// Gets the available typefaces in a <see cref="FontFamily"/>.
        /// </summary>
        /// <param name="family">Origin <see cref="FontFamily"/>.</param>
        /// <param name="culture">Target culture.</param>
        /// <returns>
        /// <see cref="IEnumerable{FontFamily}"/> containing in available typefaces in the specified
        /// <paramref name="culture"/>.
        /// </returns>
        public static IEnumerable<FontFamily> GetTypefaceFamilies(this FontFamily family, CultureInfo culture) =>
            family.GetTypefaces()
                  .Select(typeface => new Tuple<string, string>(typeface.FontFamily.Source, typeface.FaceNames[XmlLanguage.GetLanguage(culture.IetfLanguageTag)]))
                  .Select(tuple => string.Format("{0} {1}", tuple.Item1, tuple.Item2))
                  .Select(name => new FontFamily(name));
    }
}
